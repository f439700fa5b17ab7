using UnityEngine;
using static Player.Build;

namespace Player
{
    public static class BilliardScene
    {
        /// <summary>
        /// Ball radius: the balls sit at y = R on the table top.
        /// </summary>
        const float R = 0.04f;

        [Scene("Billiard")]
        public static void Build()
        {
            BilliardRuler ruler = Make("BilliardRuler").AddComponent<BilliardRuler>();
            Camera camera = Camera(new Vector3(0, 2.3f, 0), new Vector3(90, 0, 0));
            camera.name = "Camera";
            ruler.c = camera.gameObject.AddComponent<BilliardCamera>();
            ruler.c.c = camera;
            // The table's top face is at y = 0: centre -0.05, height 0.1.
            Box("Table", null, new Vector3(0, -0.05f, 0), new Vector3(3, 0.1f, 6), 6);
            for (int i = 0; i < 6; i++)
            {
                // i 0–2 sit at x = -0.6 and i 3–5 at x = 0.6, with z = (i % 3 - 1) * 1.2, giving
                // -1.2, 0 and 1.2: six pockets.
                GameObject hole = Make("Hole" + (i + 1), null, new Vector3(i < 3 ? -0.6f : 0.6f, R, (i % 3 - 1) * 1.2f), typeof(SphereCollider), typeof(BalliardHole));
                hole.GetComponent<SphereCollider>().radius = 0.07f;
                hole.GetComponent<SphereCollider>().isTrigger = true;
            }
            // The cue ball and the rack are each built twice. The first pair stays in the scene
            // and the second is handed to Engine.Prefab.
            CueBall();
            Rack();
            ruler.playerBallPrefab = Engine.Prefab(CueBall());
            ruler.ballArrayPrefab = Engine.Prefab(Rack());
        }

        static GameObject CueBall()
        {
            GameObject ball = Make("CueBall", null, new Vector3(0, R, -0.6f), typeof(SphereCollider), typeof(LineRenderer));
            ball.tag = "Player";
            ball.GetComponent<SphereCollider>().radius = R;
            BilliardBallPlayer player = ball.AddComponent<BilliardBallPlayer>();
            player.r = Body(ball, false);
            player.lineRender = ball.GetComponent<LineRenderer>();
            player.maxSpeed = 6;
            return ball;
        }

        static GameObject Rack()
        {
            GameObject rack = Make("BallArray", null, new Vector3(0, R, 0.6f));
            rack.tag = "Finish";
            int n = 0;
            for (int row = 0; row < 5; row++)
            {
                for (int i = 0; i <= row; i++)
                {
                    // Rows hold 1 to 5 balls, 15 in all, centred on x. Rows are 1.75 R = 0.07
                    // apart, close to √3 R, so neighbouring rows nest.
                    Vector3 position = new Vector3((i - row / 2f) * 2 * R, R, 0.6f + row * 1.75f * R);
                    // ++n names the balls Ball1 to Ball15.
                    GameObject ball = Make("Ball" + ++n, rack.transform, position, typeof(SphereCollider), typeof(BilliardBall));
                    ball.GetComponent<SphereCollider>().radius = R;
                    Body(ball, false);
                }
            }
            return rack;
        }
    }
}
