/*
 * Builds Newton's cradle: a ruler object, a backdrop and five balls in a row. Each ball has a
 * sphere collider, a LineRenderer, a body, a click sound and a NewtonBall with its own center
 * point and a line delta of 0.1.
 */
using UnityEngine;
using static Player.Build;

namespace Player
{
    public static class NewtonBallScene
    {
        [Scene("NewtonBall")]
        public static void Build()
        {
            Camera(new Vector3(0, 0.5f, -3), Vector3.zero);
            Make("NewtonBallScenRuler").AddComponent<NewtonBallScenRuler>();
            Box("Backdrop", null, new Vector3(0, 0.5f, 0.17f), new Vector3(6, 6, 0.1f), 6);
            for (int i = 1; i <= 5; i++)
            {
                // For i from 1 to 5, x is -0.42, -0.21, 0, 0.21 and 0.42. A spacing of 0.21
                // against a 0.2 diameter leaves a 0.01 gap between neighbours.
                float x = (i - 3) * 0.21f;
                GameObject ball = Make("Ball" + i, null, new Vector3(x, 0, 0), typeof(SphereCollider), typeof(LineRenderer));
                ball.GetComponent<SphereCollider>().radius = 0.1f;
                Body(ball, false);
                Sound(ball, "click");
                NewtonBall newtonBall = ball.AddComponent<NewtonBall>();
                // Each center sits 1 above its ball at the same x, as a root object rather than a
                // child, so it does not follow the ball.
                newtonBall.center = Make("center" + i, null, new Vector3(x, 1, 0));
                newtonBall.lineDelta = 0.1f;
            }
        }
    }
}
