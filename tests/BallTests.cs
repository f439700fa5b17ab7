/*
 * Plays the Billiard, PingPong, Darts and NewtonBall scenes through App with scripted down, move,
 * up, drag, place, wait and click commands, then checks bodies, transforms and logged lines. Run
 * takes one command per line and returns the App, so a test keeps chaining steps onto the same
 * scene state. Sounds and vibrations are checked as "sound …" and "vibrate …" entries in
 * app.Lines, often counted with Count. Near compares vectors within a distance, 0.001 by default,
 * for values built from float math.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
    public class BallTests
    {
        static void Near(Vector3 expected, Vector3 actual, float within = 1e-3f) => Assert.True(Vector3.Distance(expected, actual) < within, expected + " != " + actual);

        [Fact]
        public void BilliardDragAimsAndRaisesTheCameraThenShootsAwayFromTheAim()
        {
            App app = new App("Billiard").Run("down 540 632\nmove 440 532\nmove 340 332");
            LineRenderer line = app.Get<LineRenderer>("CueBall");
            Vector3 ball = line.GetPosition(0);
            Vector3 aim = line.GetPosition(1);
            Assert.Equal(0.04f, aim.y);
            Assert.True(aim.x < 0 && aim.z < -0.6f);
            Transform camera = app.Find("Camera").transform;
            // The drag is the finger's offset in screen widths: (200, 300) px is 360.6 px long, so
            // drag ≈ 0.334 and the camera should rise to Lerp(2.3, 5, 0.334) ≈ 3.20.
            float drag = new Vector2(200, 300).magnitude / 1080;
            Assert.Equal(Mathf.Lerp(2.3f, 5, drag), camera.position.y, 3);
            app.Run("up");
            // On release the ball moves along the direction from the aim point to the ball, away
            // from the aim, at drag × 6 ≈ 2.0, and the aim line is cleared.
            Near((ball - aim).normalized * drag * 6, app.Get<Rigidbody>("CueBall").velocity);
            Assert.Equal(0, line.positionCount);
            app.Run("wait 4");
            // Four seconds later the camera is back at its resting height of 2.3.
            Assert.Equal(2.3f, camera.position.y);
        }

        [Fact]
        public void BilliardShotIsClampedReflectsAndIsRefusedWhileTheBallMoves()
        {
            App app = new App("Billiard").Run("drag 540 632 1040 1900");
            Rigidbody body = app.Get<Rigidbody>("CueBall");
            Vector3 shot = body.velocity;
            // The drag of (500, 1268) px is 1363 px, 1.26 screen widths, so the unclamped speed
            // would be 1.26 × 6 ≈ 7.6; the assert expects the cap of 6.
            Assert.Equal(6, shot.magnitude, 3);
            Vector3 d = shot.normalized;
            // A wall whose normal lies along x flips the x part of the direction and keeps z.
            Near(new Vector3(-d.x, 0, d.z), app.Get<BilliardBallPlayer>("CueBall").GetReflectDirection(Vector3.right));
            app.Run("wait 5\ndrag 540 632 540 232");
            // A second drag five seconds on must change neither the velocity nor the camera
            // height, so no shot or aim is taken then.
            Assert.Equal(shot, body.velocity);
            Assert.Equal(2.3f, app.Find("Camera").transform.position.y);
        }

        [Fact]
        public void BilliardCueBallInAHoleIsPulledInRemovedAndReplaced()
        {
            App app = new App("Billiard").Run("place CueBall -0.58 0.04 0.02\nwait 0.05");
            // Beside a hole the ball gets speed 0.3 along the diagonal towards −x and −z, 0.3 ÷ √2
            // ≈ 0.2121 per axis; the replacement cue ball already exists, and the old one is gone
            // within half a second.
            Near(new Vector3(-0.2121f, 0, -0.2121f), app.Get<Rigidbody>("CueBall").velocity);
            Assert.NotNull(GameObject.Find("CueBall(Clone)"));
            app.Run("wait 0.5");
            Assert.Null(GameObject.Find("CueBall"));
        }

        [Fact]
        public void BilliardTableIsSetAgainOnlyASecondAfterTheLastBall()
        {
            App app = new App("Billiard");
            // Balls 1 to 14 are dropped at (0.6, 0.04, 1.2); two seconds on, one ball is left
            // under BallArray and no new rack exists.
            for (int i = 1; i <= 14; i++)
            {
                app.Run("place Ball" + i + " 0.6 0.04 1.2");
            }
            app.Run("wait 2");
            Assert.Equal(1, app.Find("BallArray").transform.childCount);
            Assert.Null(GameObject.Find("BallArray(Clone)"));
            // After the last ball goes in at the other end, the new rack of 15 balls and a new cue
            // ball must appear between 1.4 and 1.6 seconds later, replacing BallArray.
            app.Run("place Ball15 0.6 0.04 -1.2\nwait 1.4");
            Assert.Null(GameObject.Find("BallArray(Clone)"));
            app.Run("wait 0.2");
            Assert.Null(GameObject.Find("BallArray"));
            Assert.Equal(15, app.Find("BallArray(Clone)").transform.childCount);
            Assert.NotNull(GameObject.Find("CueBall(Clone)"));
        }

        [Fact]
        public void PingPongPaddleFollowsTheFingerAndTheAiFollowsTheBall()
        {
            App app = new App("PingPong").Run("drag 540 400 800 600");
            // The finger ends 260 px right of the centre x 540 and 570 px below the centre y 1170;
            // at 675.5 px per unit that is (0.385, 0.2, −0.844), with the height held at 0.2.
            Near(new Vector3(260, 0.2f * 675.5f, -570) / 675.5f, app.Find("PlayerPaddle").transform.position);
            app.Run("place Ball 0.3 0.3 0.5\nwait 0.05");
            // The AI paddle takes the ball's x but keeps height 0.2 and z 1.2, though the ball is
            // at 0.3 high and z 0.5.
            Near(new Vector3(0.3f, 0.2f, 1.2f), app.Find("AiPaddle").transform.position);
        }

        [Fact]
        public void PingPongHitsSwapTheLinesAndTheSoundBoxRestartsItsSound()
        {
            App app = new App("PingPong");
            GameObject playerLine = app.Find("playerLine");
            GameObject aiLine = app.Find("AILine");
            app.Run("place Ball 0 0.25 -1.2\nwait 0.05");
            Assert.False(playerLine.activeSelf);
            Assert.True(aiLine.activeSelf);
            app.Run("place Ball 0 0.25 1.2\nwait 0.05");
            Assert.True(playerLine.activeSelf);
            Assert.False(aiLine.activeSelf);
            // Only the two drops to height 0.02 count, giving two pingpong sounds; SoundBox's time
            // below 0.1 shows the second one restarted the clip.
            app.Run("place Ball 0 0.02 0\nwait 0.1\nplace Ball 0 0.3 0\nwait 0.05\nplace Ball 0 0.02 0.5\nwait 0.05");
            Assert.Equal(2, app.Count("sound pingpong"));
            Assert.True(app.Get<AudioSource>("SoundBox").time < 0.1f);
        }

        [Fact]
        public void DartsQuickSwipeThrowsANewDartOntoTheBoard()
        {
            App app = new App("Darts");
            GameObject first = app.Find("Dart");
            // A 1575 px upward swipe throws the dart: the fly sound comes within 0.1 s, the hit
            // sound not yet.
            app.Run("drag 540 300 540 1875 5\nwait 0.1");
            Assert.Contains("sound fly", app.Lines);
            Assert.DoesNotContain("sound hit", app.Lines);
            app.Run("wait 0.2");
            Assert.Equal(new[] { "sound fly", "sound hit", "sound clap" }, app.Lines.FindAll(l => l.StartsWith("sound")));
            Assert.True(first == null);
            Near(new Vector3(0, 1, -0.04f), app.Find("Dart(Clone)").transform.position, 0.02f);
        }

        [Fact]
        public void DartsIgnoresSlowShortAndMidFlightThrows()
        {
            // Down and up 0.3 s apart must log 超时 instead of throwing, and the following 280 px
            // drag must not throw either.
            App app = new App("Darts").Run("down 540 300\nwait 0.3\nmove 540 1800\nup\ndrag 540 300 540 580 5");
            Assert.Contains("超时", app.Lines);
            Assert.DoesNotContain("sound fly", app.Lines);
            // The second swipe comes while the first dart is in flight and must add no fly or clap
            // sound.
            app.Run("drag 540 300 540 1875 5\ndrag 540 300 900 1500 5\nwait 0.3");
            Assert.Equal(1, app.Count("sound fly"));
            Assert.Equal(1, app.Count("sound clap"));
        }

        [Fact]
        public void NewtonBallSnapsOntoItsRopeIsReleasedAndClicks()
        {
            App app = new App("NewtonBall").Run("down 200 832");
            Transform ball = app.Find("Ball1").transform;
            Rigidbody body = app.Get<Rigidbody>("Ball1");
            // The held ball stays on a circle of radius 1 around center1, and left of x −0.47,
            // towards the finger at x 200.
            Assert.Equal(1, Vector3.Distance(ball.position, app.Find("center1").transform.position), 3);
            Assert.True(ball.position.x < -0.47f);
            Assert.False(body.useGravity);
            Assert.Equal(0, Physics.bounceThreshold);
            app.Run("up");
            Assert.True(body.useGravity && !body.isKinematic);
            app.Run("place Ball2 -0.45 0 0\nwait 0.05");
            Assert.Equal(2, app.Count("sound click"));
            app.Run("click showConfigButton\nclick back\nwait 0.1");
            // Opening the config panel and going back sets bounceThreshold from the 0 used while
            // holding to 2.
            Assert.Equal(2, Physics.bounceThreshold);
        }

        [Fact]
        public void NewtonBallIsHeldAtMostFiftyDegreesOnTheFingersSide()
        {
            // With the finger at the far left, Ball1 placed far out on that side stays held and
            // kinematic.
            App app = new App("NewtonBall").Run("down 256 832\nmove 0 1600\nplace Ball1 -1.186 0.357 0");
            Rigidbody body = app.Get<Rigidbody>("Ball1");
            Assert.True(body.isKinematic);
            // The same height on the other side, x 0.346, releases it; after the finger moves to
            // the right edge, that spot holds it again.
            app.Run("place Ball1 0.346 0.357 0");
            Assert.False(body.isKinematic);
            app.Run("move 1080 1600\nplace Ball1 0.346 0.357 0");
            Assert.True(body.isKinematic);
        }
    }
}
