/*
 * Builds the ping-pong table seen from 3 above: a table, paddles at z -1.2 and 1.2, a ball, a
 * trigger box over the table and a touch panel. The player and AI paddle components both get the
 * same two line objects, and the AI line starts inactive. The touch panel gets the player paddle's
 * GameObject, not its component.
 */
using UnityEngine;
using static Player.Build;

namespace Player
{
    public static class PingPongScene
    {
        [Scene("PingPong")]
        public static void Build()
        {
            Camera(new Vector3(0, 3, 0), new Vector3(90, 0, 0));
            Box("Table", null, new Vector3(0, -0.05f, 0), new Vector3(1.6f, 0.1f, 2.8f), 6);
            GameObject playerLine = Make("playerLine", null, new Vector3(0, 0.01f, -0.7f));
            GameObject aiLine = Inactive(Make("AILine", null, new Vector3(0, 0.01f, 0.7f)));
            PingPongPlayer player = Paddle("PlayerPaddle", -1.2f).AddComponent<PingPongPlayer>();
            player.playerLine = playerLine;
            player.aiLine = aiLine;
            PingPongAi ai = Paddle("AiPaddle", 1.2f).AddComponent<PingPongAi>();
            ai.playerLine = playerLine;
            ai.AILine = aiLine;

            GameObject ball = Make("Ball", null, new Vector3(0, 0.3f, 0), typeof(SphereCollider), typeof(PingPongBall));
            ball.tag = "Ball";
            ball.GetComponent<SphereCollider>().radius = 0.02f;
            ball.GetComponent<PingPongBall>().speed = 3;
            Body(ball, false);
            // The sound box covers the whole 1.6 by 2.8 table top from y 0 to 0.04. As a trigger,
            // it reports overlaps without blocking the ball.
            GameObject soundBox = Box("SoundBox", null, new Vector3(0, 0.02f, 0), new Vector3(1.6f, 0.04f, 2.8f));
            soundBox.GetComponent<BoxCollider>().isTrigger = true;
            soundBox.AddComponent<SoundBox>().source = Sound(soundBox, "pingpong");

            // The fresh Canvas is passed as the parent, so GamePannel is built inside it.
            GameObject panel = Ui("GamePannel", Ui("Canvas", null).transform, default, default, typeof(GamePannel));
            Ui("PingPongTouchPannel", panel.transform).AddComponent<PingPongTouchPannel>().player = player.gameObject;
        }

        /// <summary>
        /// Paddles are 0.3 square and 0.05 thick, centred 0.2 above the table, at x 0. Their
        /// colliders are triggers, so Unity physics lets them overlap the ball instead of pushing
        /// it.
        /// </summary>
        static GameObject Paddle(string name, float z)
        {
            GameObject paddle = Box(name, null, new Vector3(0, 0.2f, z), new Vector3(0.3f, 0.3f, 0.05f));
            paddle.GetComponent<BoxCollider>().isTrigger = true;
            Body(paddle, true);
            return paddle;
        }
    }
}
