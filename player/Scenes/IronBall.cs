/*
 * Builds the iron ball scene: a gravity controller, a backdrop, a ball with a 2D body, a collider,
 * a sound and three clank clips, and four walls around it. Each wall's object name and its
 * IronBallAudoAdjust.adjustType come from the one AdjustType value given to Wall.
 */
using UnityEngine;
using static Player.Build;
using static IronBallAudoAdjust;

namespace Player
{
    public static class IronBallScene
    {
        [Scene("IronBall")]
        public static void Build()
        {
            Camera(new Vector3(0, 0, -10), Vector3.zero, true, 5);
            Make("IronBallGravityController").AddComponent<IronBallGravityController>();
            Box("Backdrop", null, new Vector3(0, 0, 1), new Vector3(10, 12, 0.1f), 6);
            GameObject ball = Make("IronBall", null, Vector3.zero, typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(AudioSource));
            ball.AddComponent<IronBall>().clips = Clips("clank", 3);
            // The walls' inner faces bound an area 4 wide by 9 tall, from x -2 to 2 and y -4.5 to
            // 4.5. Top and bottom run 6 wide from x -3 to 3, and the 12-tall sides overlap them at
            // the corners.
            Wall(AdjustType.Top, new Vector3(0, 5), new Vector2(6, 1));
            Wall(AdjustType.Left, new Vector3(-2.5f, 0), new Vector2(1, 12));
            Wall(AdjustType.Right, new Vector3(2.5f, 0), new Vector2(1, 12));
            Wall(AdjustType.Bottom, new Vector3(0, -5), new Vector2(6, 1));
        }

        /// <summary>
        /// The object is named after the enum value, so AdjustType.Left gives "Left". The collider
        /// size is set after Make returns the object with its BoxCollider.
        /// </summary>
        static void Wall(AdjustType type, Vector3 position, Vector2 size)
        {
            GameObject wall = Make(type.ToString(), null, position, typeof(BoxCollider2D));
            wall.GetComponent<BoxCollider2D>().size = size;
            wall.AddComponent<IronBallAudoAdjust>().adjustType = type;
        }
    }
}
