/*
 * Checks the GlassBall, IronBall, Tuoluo and Zipper toys by dragging on screen and placing
 * objects, then compares velocities, positions, spin speeds, animator states and printed sounds.
 * Many expected values are worked out from screen geometry. Z maps a screen row to ground z for
 * the GlassBall camera, and its scale also converts Tuoluo pixel offsets, so several positions and
 * fling speeds are built from it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class ToyTests
    {
        /// <summary>The ground's z under screen row py, seen from the GlassBall camera 10 above.</summary>
        static float Z(float py) => (py / 1170 - 1) * System.MathF.Tan(30 * Mathf.Deg2Rad) * 10;

        [Fact]
        public void GlassBallFlingsTheBallAndTheHideWallBringsReposition()
        {
            App app = new App("GlassBall");
            GlassBall[] marbles = Object.FindObjectsOfType<GlassBall>();
            // Five distinct red values mean each of the five marbles has its own colour.
            Assert.Equal(5, marbles.Select(m => m.meshRender.material.color.r).Distinct().Count());
            Rigidbody body = app.Get<Rigidbody>("PlayerGlassBall");
            // Dragging to row 800, ground z Z(800) ≈ -1.826, flings the ball at 3 x (-1.826 + 2.9)
            // ≈ 3.22 along z, compared to three decimals.
            app.Run("down 540 546\nmove 540 800\nup");
            Assert.Equal(3 * (Z(800) + 2.9f), body.velocity.z, 3);
            // At z 0.4 the ball hits something that plays click.
            app.Run("place PlayerGlassBall 0 0.25 0.4");
            Assert.Contains(app.Lines, l => l.StartsWith("sound click"));
            // At z 5 the ball can no longer be dragged and HideWall goes off; after 0.7 s
            // Reposition puts it back at (0, 0.25, -3), shows HideWall and hides its own button.
            app.Run("place PlayerGlassBall 0 0.25 5");
            Assert.False(app.Get<PlayerGlassBall>("PlayerGlassBall").canbeDrag);
            Assert.False(app.Find("HideWall").activeSelf);
            app.Run("click Reposition\nwait 0.7");
            Assert.Equal(new Vector3(0, 0.25f, -3), body.transform.position);
            Assert.True(app.Find("HideWall").activeSelf);
            Assert.False(app.Find("Reposition").activeSelf);
        }

        [Fact]
        public void GlassBallFollowsOnlyWithinItsRangeAndIsFlungTowardItsLastPointThere()
        {
            App app = new App("GlassBall");
            Transform ball = app.Find("PlayerGlassBall").transform;
            // The ball follows to row 800 but not on to 1000, outside its range, and letting go
            // there leaves it with no velocity.
            app.Run("down 540 546\nmove 540 800\nwait 0.5\nmove 540 1000\nwait 0.3");
            Assert.Equal(Z(800), ball.position.z, 3);
            app.Run("up");
            Assert.Equal(Vector3.zero, app.Get<Rigidbody>("PlayerGlassBall").velocity);
        }

        [Fact]
        public void GlassBallNextLevelOnlyWhenEveryMarbleIsOut()
        {
            App app = new App("GlassBall");
            // Marbles 1 to 4 go out at x 3; while marble 5 is still inside, the next-level button
            // stays hidden. After the click, five new marbles start inside and the button hides
            // again.
            for (int i = 1; i <= 4; i++)
            {
                app.Run($"place GlassBall(Clone):{i} 3 0.25 {i}");
            }
            Assert.False(app.Find("nextLevelButton").activeSelf);
            app.Run("place GlassBall(Clone):5 -3 0.25 0\nclick nextLevelButton\nwait 0.1");
            GlassBall[] marbles = Object.FindObjectsOfType<GlassBall>();
            Assert.Equal(5, marbles.Length);
            Assert.All(marbles, m => Assert.False(m.isOutCircle));
            Assert.False(app.Find("nextLevelButton").activeSelf);
        }

        [Fact]
        public void IronBallHasEdgeWallsTiltGravityAForceTowardTheFingerAndClanks()
        {
            App app = new App("IronBall");
            // Half the screen width for a half height of 5: 5 x 1080 / 2340 ≈ 2.308; the walls sit
            // 0.5 beyond each edge, and top and bottom at ±5.5.
            float edge = 5 * 1080 / 2340f;
            Assert.Equal(5.5f, app.Find("Top").transform.position.y, 3);
            Assert.Equal(-5.5f, app.Find("Bottom").transform.position.y, 3);
            Assert.Equal(-edge - 0.5f, app.Find("Left").transform.position.x, 3);
            Assert.Equal(edge + 0.5f, app.Find("Right").transform.position.x, 3);
            // Gravity is the tilt times 19.6: (0.3, -0.4) gives (5.88, -7.84).
            app.Run("tilt 0.3 -0.4 0");
            Assert.Equal(new Vector2(5.88f, -7.84f), Physics2D.gravity);
            Rigidbody2D body = app.Get<Rigidbody2D>("IronBall");
            // The finger is 240 px right of the ball, 240 x 2.308 / 540 ≈ 1.026 units; gravity
            // goes off and one fixed step gives velocity 100 x 1.026 x fixedDeltaTime.
            app.Run("down 540 1170\nmove 780 1170\nwait 0.017");
            Assert.Equal(0, body.gravityScale);
            Assert.Equal(new Vector2(100 * (240 * edge / 540) * Time.fixedDeltaTime, 0), body.velocity);
            app.Run("up");
            Assert.Equal(1, body.gravityScale);
            // 0.4 inside the right edge is against the Right wall, which sounds clank.
            app.Run($"place IronBall {edge - 0.4f} 0 0");
            Assert.Contains(app.Lines, l => l.StartsWith("sound clank"));
        }

        [Fact]
        public void IronBallPullAgainstItsMotionStopsItAndOtherPullsPushOn()
        {
            App app = new App("IronBall");
            Rigidbody2D body = app.Get<Rigidbody2D>("IronBall");
            // A sideways pull after gaining x speed leaves vx as it was and adds upward speed.
            app.Run("down 540 1170\nmove 780 1170\nwait 0.1\nmove 540 1400");
            float vx = body.velocity.x;
            app.Run("wait 0.1");
            Assert.Equal(vx, body.velocity.x);
            Assert.True(body.velocity.y > 0);
            // A pull straight against the motion, to 300, zeroes the velocity.
            app.Run("move 300 1170");
            Assert.Equal(Vector2.zero, body.velocity);
        }

        [Fact]
        public void TuoluoMovesByItsCentreAndSpinsByItsEdgeWithItsSound()
        {
            App app = new App("Tuoluo");
            Transform top = app.Find("Tuoluo").transform;
            // The 200 px move lands at x Z(1370), that is 200 / 1170 x tan 30 x 10 ≈ 0.987.
            app.Run("down 560 1180\nmove 760 1180\nup");
            Assert.Equal(new Vector3(Z(1370), 0.5f, 0), top.position);
            // The top now shows at 740, 1170; from 200 px above it to 840, 1343.21 is a 30 degree
            // step, so the speed becomes 30.
            app.Run("down 740 1370\nmove 840 1343.21\nup");
            Assert.Equal(30, app.Get<Tuoluo>("Tuoluo").rotateSpeed, 2);
            Assert.Contains("sound spin", app.Lines);
        }

        [Fact]
        public void TuoluoSpinSpeedIsTheStepOverTenUnderTenDegreesAndNoneAfterAPause()
        {
            App app = new App("Tuoluo");
            Tuoluo tuoluo = app.Get<Tuoluo>("Tuoluo");
            // On the 200 px circle round the top at 540, 1170, 560.91, 1368.9 is about 6 degrees;
            // under 10 degrees the speed is the step over ten, and no spin sound plays.
            app.Run("down 540 1370\nmove 560.91 1368.9\nup");
            Assert.Equal(0.599f, tuoluo.rotateSpeed, 3);
            float y = tuoluo.transform.eulerAngles.y;
            app.Run("wait 0.5");
            Assert.Equal(0.569f, tuoluo.rotateSpeed, 3);
            Assert.Equal(105, (tuoluo.transform.eulerAngles.y - y + 360) % 360, 0);
            Assert.DoesNotContain("sound spin", app.Lines);
            // A 20 degree step gives speed 20.
            app.Run("down 540 1370\nmove 608.4 1357.94\nup");
            Assert.Equal(20, tuoluo.rotateSpeed, 2);
            // Holding a 30 degree step for 1 s prints 超时 and leaves the speed at 0.
            app.Run("down 540 1370\nmove 640 1343.21\nwait 1\nup");
            Assert.Contains("超时", app.Lines);
            Assert.Equal(0, tuoluo.rotateSpeed);
        }

        [Fact]
        public void TuoluoSpunAcrossForwardCountsTheShortWayRound()
        {
            // The points are at -20, -8 and +5 degrees on the same circle, so the swipe crosses
            // the top going forward; the last step, 13 degrees, sets the speed.
            App app = new App("Tuoluo").Run("down 471.6 1357.94\nmove 512.17 1368.05\nmove 557.43 1369.24\nup");
            Assert.Equal(13, app.Get<Tuoluo>("Tuoluo").rotateSpeed, 1);
            Assert.Contains("sound spin", app.Lines);
        }

        [Fact]
        public void TuoluoSoundLoopsFromSpeedThreeAndStopsUnderIt()
        {
            App app = new App("Tuoluo");
            Tuoluo tuoluo = app.Get<Tuoluo>("Tuoluo");
            // 581.58, 1365.63 is about 12 degrees, so speed 12 and the spin sound; 4 s later the
            // sound is still looping, with its time between 0.3 and 3.8.
            app.Run("down 540 1370\nmove 581.58 1365.63\nup\nwait 4");
            Assert.True(tuoluo.source.isPlaying);
            Assert.InRange(tuoluo.source.time, 0.3f, 3.8f);
            // 3.0015 stays at or above 3 for one 0.017 s frame; the next frame's slowdown takes it
            // under 3 and the sound stops.
            tuoluo.rotateSpeed = 3.0015f;
            app.Run("wait 0.017");
            Assert.True(tuoluo.source.isPlaying);
            app.Run("wait 0.017");
            Assert.False(tuoluo.source.isPlaying);
        }

        [Fact]
        public void ZipperPulledOpenFliesAndANewOneComes()
        {
            App app = new App("Zipper");
            // Pulling from 1872 to 850 opens the zipper: the sound plays, the count becomes 1, and
            // a new Zipper clone comes with its handle at 0.6; the old one is gone after 1 s.
            app.Run("drag 540 1872 540 850");
            Assert.Contains("sound zipper", app.Lines);
            Assert.Equal("1", app.Get<Text>("count").text);
            Assert.Equal(0.6f, app.Find("Zipper(Clone)").transform.Find("ZipperController").position.y, 3);
            app.Run("wait 1");
            Assert.Null(GameObject.Find("Zipper"));
        }

        [Fact]
        public void ZipperHandleFollowsWithinItsBandAndFliesAtSixtyFivePercent()
        {
            App app = new App("Zipper");
            Transform handle = app.Find("ZipperController").transform;
            Animator zipper = app.Get<Animator>("Zipper");
            // The handle follows the finger to 0.34 and Slash starts; moving far past the band
            // afterwards stops it at 0.44.
            app.Run("down 540 1872\nmove 540 1521");
            Assert.Equal(0.34f, handle.position.y, 3);
            Assert.Equal("Slash", zipper.state);
            app.Run("wait 0.5");
            // After 0.5 s Slash has reached 0.26 / 1.2 of its length.
            Assert.Equal(0.26f / 1.2f, zipper.normalizedTime, 3);
            app.Run("move 540 1755\nmove 540 450");
            Assert.Equal(0.44f, handle.position.y, 3);
            // Row 927 leaves the count at 0 and 898 flies the zipper, so the sixty-five percent
            // mark lies between those rows.
            app.Run("move 540 927");
            Assert.Equal("0", app.Get<Text>("count").text);
            app.Run("move 540 898");
            Assert.Equal("1", app.Get<Text>("count").text);
            Assert.Contains("sound zipper", app.Lines);
        }
    }
}
