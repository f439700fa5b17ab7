/*
 * Drives the firework, camera and mode-select scenes through the App player with scripted touch,
 * gyro, click and wait commands. Each test then checks the active scene, the objects spawned,
 * counted by name prefix, and their screen or world positions. Open hides mainBg before loading a
 * scene, and its commands always start after a 0.05 s wait. Many checks depend on trail, burst,
 * firework and opening objects appearing and then being removed on timers, so the waits in each
 * script set which of them are still alive.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class FireworkTests
    {
        /// <summary>The scene loaded by name, the menu hidden so that no tile takes the touches.</summary>
        static App Open(string scene, string commands = "wait 0.05")
        {
            App app = new App();
            app.Find("mainBg").SetActive(false);
            SceneManager.LoadScene(scene);
            // The scene only loads on the frames that follow, so this leading wait lets it start
            // before the caller's commands run; with the default argument the total wait is 0.1 s.
            return app.Run("wait 0.05\n" + commands);
        }

        /// <summary>
        /// Matches by prefix, so "burst" also counts clones, and "firework" counts firework3 and
        /// firework0 objects together.
        /// </summary>
        static int Count(string name) => Engine.Live().Count(g => g.name.StartsWith(name));

        /// <summary>
        /// Fails when the points are 0.01 units or more apart, and gives the actual vector as the
        /// failure message.
        /// </summary>
        static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 0.01f, actual.ToString());

        [Fact]
        public void EntanceMarksTheLockedModesAndItsButtonsLoadTheModesAndComeBack()
        {
            App app = Open("Entance");
            // A true entry means that mode's lock mark is showing: on a fresh start only mode 0's
            // mark is hidden.
            Assert.Equal(new[] { false, true, true, true, true }, app.Get<BeginScene>("Canvas").btn_adv.Select(m => m.activeSelf));
            // Each mode button loads its scene, and that scene's own quit or back button returns
            // to Entance; modes 0 and 1 share the firework scene.
            foreach (var (mode, scene, back) in new[] { ("mode0", "firework", "quit"), ("mode1", "firework", "quit"), ("mode2", "c1", "back"), ("mode3", "mode3", "back"), ("mode4", "mode4", "back") })
            {
                app.Run("click " + mode + "\nwait 0.05");
                Assert.Equal(scene, SceneManager.GetActiveScene().name);
                app.Run("click " + back + "\nwait 0.05");
                Assert.Equal("Entance", SceneManager.GetActiveScene().name);
            }
        }

        [Fact]
        public void TheFirstModeIsUnlockedWhateverIsSavedAndOnlyASavedOneUnlocksAnother()
        {
            App app = new App();
            // Prefs are written before Entance loads so BeginScene reads them on start: level0 = 0
            // still leaves mode 0 open, level2 = 1 opens mode 2, and level3 = 2 leaves mode 3
            // locked.
            PlayerPrefs.SetInt("level", 3);
            PlayerPrefs.SetInt("level0", 0);
            PlayerPrefs.SetInt("level2", 1);
            PlayerPrefs.SetInt("level3", 2);
            SceneManager.LoadScene("Entance");
            app.Run("wait 0.05");
            Assert.Equal(new[] { false, true, false, true, true }, app.Get<BeginScene>("Canvas").btn_adv.Select(m => m.activeSelf));
            Assert.Equal(3, GlobalData.level);
        }

        [Fact]
        public void FireworkTrailFollowsTheFingerAndBurstsWhereItWasOnAScreenTallBackground()
        {
            App app = Open("firework", "down 540 1200\nwait 0.1\nmove 600 1400\nwait 0.1");
            // The background is sized to the simulated 1080 x 2340 screen.
            Assert.Equal(new Vector2(1080, 2340), ((RectTransform)app.Get<GameScene>("Canvas").background.transform).sizeDelta);
            Vector3 trail = app.Find("trail(Clone)").transform.position;
            // Projecting the trail back to screen space checks that it sits under the finger's
            // last point, 600, 1400, within half a pixel.
            Vector3 screen = Camera.main.WorldToScreenPoint(trail);
            Assert.Equal(600, screen.x, 0.5);
            Assert.Equal(1400, screen.y, 0.5);
            app.Run("up");
            // Lifting the finger makes one burst, placed where the trail was.
            Assert.Equal(1, Count("burst"));
            Near(trail, Engine.Live().First(g => g.name.StartsWith("burst")).transform.position);
            // At 2 s the burst is gone while the trail remains; one more second removes the trail
            // as well.
            app.Run("wait 2");
            Assert.Equal((0, 1), (Count("burst"), Count("trail")));
            app.Run("wait 1");
            Assert.Equal(0, Count("trail"));
        }

        [Fact]
        public void OnlyTouchesOnTheAreaAndAtMostThreeFingersMakeTrails()
        {
            // A tap at row 150 is outside the touch area, so it makes neither a trail nor a burst.
            App app = Open("firework", "tap 540 150\nwait 0.05");
            Assert.Equal((0, 0), (Count("trail"), Count("burst")));
            // Four fingers go down with ids 0 to 3, but only three trails are made.
            app.Run("down 300 800 0\ndown 500 1000 1\ndown 700 1200 2\ndown 800 1400 3");
            Assert.Equal(3, Count("trail"));
        }

        [Fact]
        public void EachTrailStaysWithItsFingerWhenAnEarlierFingerLifts()
        {
            foreach (string scene in new[] { "firework", "mode3", "mode4" })
            {
                // Finger 0 lifts before finger 1 moves, so finger 1 is then the only touch; its
                // trail must still follow finger 1's id. The half-second wait first lets the
                // camera scenes start.
                App app = Open(scene, "wait 0.5\ndown 300 800 0\ndown 700 1400 1\nup 0\nmove 600 1200 1");
                // The checks expect the first-listed trail to be finger 0's, left where that
                // finger lifted at 300, 800, and the second at finger 1's new point.
                Vector3[] trails = Engine.Live().Where(g => g.name == "trail(Clone)").Select(g => Camera.main.WorldToScreenPoint(g.transform.position)).ToArray();
                Assert.Equal(2, trails.Length);
                Near(new Vector3(300, 800), new Vector3(trails[0].x, trails[0].y));
                Near(new Vector3(600, 1200), new Vector3(trails[1].x, trails[1].y));
                // With both fingers up, 3.1 s is enough for every trail to be removed in each of
                // the three scenes.
                app.Run("up 1\nwait 3.1");
                Assert.Equal(0, Count("trail"));
            }
        }

        [Fact]
        public void C1ButtonPicksItsFireworkATapSetsItOffAndEffectsClear()
        {
            // Launches c1 through the LevelManager, as its tile would, rather than from Entance.
            App app = new App("c1");
            Assert.Contains("umeng PageBegin 烟花", app.Lines);
            // Clicking a type button moves bg onto that button and spawns one firework3.
            app.Run("click type3");
            Assert.Equal(app.Find("type3").transform.position, app.Find("bg").transform.position);
            Assert.Equal(1, Count("firework3(Clone)"));
            app.Run("tap 540 1200");
            Assert.Equal(2, Count("firework3(Clone)"));
            // The opening effect is still present at 4.9 s and gone by 5.1 s, while both fireworks
            // stay for about another second.
            app.Run("wait 4.9");
            Assert.Equal(1, Count("opening"));
            app.Run("wait 0.2");
            Assert.Equal((0, 2), (Count("opening"), Count("firework")));
            app.Run("wait 1");
            Assert.Equal(0, Count("firework"));
        }

        [Fact]
        public void TheButtonsSiblingIndexLessTheMarkerChoosesTheFirework()
        {
            App app = new App("c1");
            app.Run("click type3\nclick type0\ntap 540 1200");
            // type0 was clicked last, so the tap launches a firework0; the firework3 from the
            // first click stays, giving one firework3 and two firework0.
            Assert.Equal(0, GameManager3.instance.fireworkType);
            Assert.Equal((1, 2), (Count("firework3"), Count("firework0")));
        }

        [Fact]
        public void Mode3ShowsTheCameraTurnsWithTheGyroAndDrawsFarAlongTheRay()
        {
            App app = Open("mode3");
            // The RawImage shows a WebCamTexture from the simulated device "Camera 0", already
            // playing.
            RawImage picture = app.Get<ARcamera>("ARcamera").rawImage;
            WebCamTexture texture = (WebCamTexture)picture.texture;
            Assert.Equal(("Camera 0", true), (texture.deviceName, texture.isPlaying));
            // The picture is sized 2340 by 1080, the screen's height and width swapped.
            Assert.Equal(new Vector2(2340, 1080), picture.rectTransform.sizeDelta);
            Quaternion before = Camera.main.transform.rotation;
            app.Run("gyro 30 0 0");
            Quaternion now = Camera.main.transform.rotation;
            Assert.Equal(Quaternion.Angle(before, now), Quaternion.Angle(now, Quaternion.Euler(60, 0, 0)), 0.1);
            app.Run("wait 0.5\ndown 540 1170");
            Transform trail = app.Find("trail(Clone)").transform;
            // A touch at the screen centre draws 500 units along the view ray from the origin: 500
            // x (0, -sin 60, cos 60) = (0, -433.013, 250), so the camera is pitched 60 degrees at
            // this point.
            Near(new Vector3(0, -433.013f, 250), trail.position);
            // In this scene the trail is scaled 12.5 and the burst 35.
            Near(Vector3.one * 12.5f, trail.localScale);
            app.Run("up");
            Transform burst = Engine.Live().First(g => g.name.StartsWith("burst")).transform;
            Near(trail.position, burst.position);
            Near(Vector3.one * 35, burst.localScale);
        }

        [Fact]
        public void QuitArStopsTheCameraAndBackLeavesForEntance()
        {
            // quitAR stops the texture without leaving the scene; back then returns to Entance.
            App app = Open("mode3", "wait 0.05\nclick quitAR");
            Assert.False(((WebCamTexture)app.Get<RawImage>("ARcamera").texture).isPlaying);
            app.Run("click back\nwait 0.05");
            Assert.Equal("Entance", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void Mode4ShowsTheBackCameraTuoLuoYiFollowsThePitchAndDrawsAlongTheRay()
        {
            App app = Open("mode4", "gyro 20 0 0\ndown 540 1170");
            WebCamTexture texture = (WebCamTexture)app.Get<RawImage>("Webcam").texture;
            // mode4's texture reports the device's 2000 x 3000 frame.
            Assert.Equal(("Camera 0", 2000, 3000), (texture.deviceName, texture.width, texture.height));
            // A 20 degree gyro reading shows up as the camera's y angle.
            Assert.Equal(20, Camera.main.transform.eulerAngles.y, 0.01);
            Transform trail = app.Find("trail(Clone)").transform;
            // The draw point is 500 along a forward vector turned 20 degrees about y: 500 x (sin
            // 20, 0, cos 20) = (171.01, 0, 469.846).
            Near(new Vector3(171.01f, 0, 469.846f), trail.position);
            // Here the trail is scaled 3 and the burst 6, both smaller than in mode3.
            Near(Vector3.one * 3, trail.localScale);
            app.Run("up");
            Transform burst = Engine.Live().First(g => g.name.StartsWith("burst")).transform;
            Near(trail.position, burst.position);
            Near(Vector3.one * 6, burst.localScale);
        }

        [Fact]
        public void EachCameraViewOpensOneCameraAndStopsItWhenLeft()
        {
            App app = Open("mode3");
            WebCamTexture texture = (WebCamTexture)app.Get<RawImage>("ARcamera").texture;
            // Leaving mode3 must stop its texture, or the device would stay open under Entance.
            app.Run("click back\nwait 0.05");
            Assert.False(texture.isPlaying);
            app.Run("click mode4\nwait 0.05");
            texture = (WebCamTexture)app.Get<RawImage>("Webcam").texture;
            app.Run("click back\nwait 0.05\nclick mode4\nwait 0.0167");
            // About one frame after mode4 is entered again, the texture from the earlier visit is
            // already stopped.
            Assert.False(texture.isPlaying);
            RawImage picture = app.Get<RawImage>("Webcam");
            texture = (WebCamTexture)picture.texture;
            app.Run("wait 0.05");
            Assert.Same(texture, picture.texture);
            // After 0.05 s more, Webcam still holds the same texture and it is playing, so no
            // second camera was opened.
            Assert.True(texture.isPlaying);
        }

        [Fact]
        public void TheCameraPictureEnvelopesAtTheFramesRatioUnflippedAndTurnedBack()
        {
            App app = Open("mode4");
            AspectRatioFitter fitter = app.Get<AspectRatioFitter>("Webcam");
            // The fitter envelops its parent at the frame's 2000 / 3000 ratio; the scale stays (1,
            // 1, 1), so the picture is not mirrored, and it is turned 270 degrees about z.
            Assert.Equal((AspectRatioFitter.AspectMode.EnvelopeParent, 2000f / 3000), (fitter.aspectMode, fitter.aspectRatio));
            Assert.Equal(Vector3.one, fitter.transform.localScale);
            Assert.Equal(270, fitter.transform.localEulerAngles.z, 0.01);
        }

        [Fact]
        public void EntryButtonsAskForTheSdkDemosWhichAreNotInTheBuild()
        {
            // Taps at rows 2190, 1990 and 1790 each ask for a scene the player reports as missing
            // from the build settings; the quoted names are read in tap order, and Entry stays the
            // active scene.
            App app = Open("Entry", "tap 400 2190\ntap 400 1990\ntap 400 1790\nwait 0.05");
            Assert.Equal(new[] { "AnalyticsEntry", "PushDemo", "SocialDemo" }, app.Lines.Where(l => l.Contains("not been added to the build settings")).Select(l => l.Split('\'')[1]));
            Assert.Equal("Entry", SceneManager.GetActiveScene().name);
        }
    }
}
