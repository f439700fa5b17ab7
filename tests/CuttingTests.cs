/*
 * Plays the Soap, Radish, Hammer and Pencil cutting scenes through App scripts and checks knife
 * and hammer positions, cut pieces, replacements and counts of sounds and vibrations. Near and Far
 * drag 680 px in opposite directions with 40 as the drag's last number, while Swipe drags 600 px
 * down with 5. Hit projects a nail through Camera.main to a screen tap, and EmptySoap removes
 * every soap cube so a test starts from a fully cut bar. Asserts such as Assert.False(knife) use
 * the implicit bool of a Unity object, which is false once it has been destroyed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class CuttingTests
    {
        const string Near = "drag 540 1480 540 800 40", Far = "drag 540 800 540 1480 40", Swipe = "drag 540 1600 540 1000 5";

        /// <summary>
        /// Taps(3) gives three tap-and-wait pairs, 1.5 s in all.
        /// </summary>
        static string Taps(int count) => string.Concat(Enumerable.Repeat("tap 540 1200\nwait 0.5\n", count));

        static string Hit(Dingzi nail, int times = 1)
        {
            Vector3 p = Camera.main.WorldToScreenPoint(nail.transform.position);
            // The projected point is truncated to whole pixels, and times repeats the tap with 0.2
            // s after each blow.
            return string.Concat(Enumerable.Repeat($"tap {(int)p.x} {(int)p.y}\nwait 0.2\n", times));
        }

        static void EmptySoap(App app)
        {
            // Each list is cleared after its cubes are destroyed so the lists match the emptied
            // bar.
            foreach (SoapLine line in app.Get<Soap>("Soap").lines)
            {
                line.soapCube.ForEach(c => Object.Destroy(c.gameObject));
                line.soapCube.Clear();
            }
        }

        [Fact]
        public void SoapIsCutLineByLineUntilTheNextSoapSlidesIn()
        {
            App app = new App("Soap");
            Transform knife = app.Find("dao").transform;
            app.Run(Near);
            // Each line gives four vibrations, 12 for all three, and the knife steps down 0.25 per
            // line: 0.6, 0.35, 0.1.
            Assert.Equal(4, app.Count("vibrate 150"));
            Assert.Equal(0.35f, knife.position.y, 3);
            app.Run(Far + "\n" + Near);
            Assert.Equal(0.1f, knife.position.y, 3);
            // After the third line and 1.6 s the knife is destroyed, a new bar, total(Clone), sits
            // at the origin, and the dao Get now finds has its SoapKnife enabled.
            app.Run(Far + "\nwait 1.6");
            Assert.Equal(12, app.Count("vibrate 150"));
            Assert.False(knife);
            Assert.Equal(Vector3.zero, app.Find("total(Clone)").transform.position);
            Assert.True(app.Get<SoapKnife>("dao").enabled);
        }

        [Fact]
        public void CheckLineLooksAtLine3FirstAndTakesTheKnifeBackUp()
        {
            App app = new App("Soap");
            EmptySoap(app);
            // With no cubes left, the knife must end the drag back at its starting height of 0.6.
            app.Run(Near);
            Assert.Equal(0.6f, app.Find("dao").transform.position.y, 3);
        }

        [Fact]
        public void SoapResetDoesNotStackAndTouchesDuringTheSlideAreIgnored()
        {
            App app = new App("Soap");
            EmptySoap(app);
            // Two Check calls on an empty bar must still bring in a single total(Clone).
            app.Get<Soap>("Soap").Check();
            app.Get<Soap>("Soap").Check();
            app.Run("wait 1.2");
            Assert.Single(Engine.Live(), g => g.name == "total(Clone)");
            // 1.2 s is short of the 1.6 s the first test waits, so this drag falls during the
            // slide and must leave the knife at (0, 0.6, 1.2).
            app.Run(Near);
            Assert.Equal(new Vector3(0, 0.6f, 1.2f), app.Find("dao").transform.position);
        }

        [Fact]
        public void RadishIsSlicedStepByStepUntilANewRadishComes()
        {
            App app = new App("Radish");
            Radish radish = app.Get<Radish>("Radish");
            Transform knife = app.Find("RadishKnife").transform, camera = Camera.main.transform;
            // The knife-to-camera gap along z is checked after the cut, so the camera must move
            // with the knife.
            float gap = knife.position.z - camera.position.z;
            app.Run(Taps(1));
            Assert.Equal(1, app.Count("sound cut"));
            // The first cut sends slice 0 off towards −z, keeps slice 1 kinematic and moves the
            // knife to z 0.1.
            Assert.True(radish.radishSlice[0].GetComponent<Rigidbody>().velocity.z < 0);
            Assert.True(radish.radishSlice[1].GetComponent<Rigidbody>().isKinematic);
            Assert.Equal(0.1f, knife.position.z, 3);
            Assert.Equal(gap, knife.position.z - camera.position.z, 3);
            // Eight cuts finish a radish: it is destroyed, RadishRuler.instance holds a new one at
            // the origin and the knife is back at z 0.
            app.Run(Taps(7) + "wait 1");
            Assert.Equal(8, app.Count("sound cut"));
            Assert.False(radish);
            Assert.Equal(Vector3.zero, RadishRuler.instance.radish.transform.position);
            Assert.Equal(0, knife.position.z, 3);
        }

        [Fact]
        public void TapsDoNothingWhileTheKnifeGoesBack()
        {
            App app = new App("Radish");
            // Nine taps give only eight cuts, since the ninth comes while the knife goes back; the
            // next tap cuts the new radish and frees its slice 0.
            app.Run(Taps(9));
            Assert.Equal(8, app.Count("sound cut"));
            app.Run(Taps(1));
            Assert.Equal(9, app.Count("sound cut"));
            Assert.False(RadishRuler.instance.radish.radishSlice[0].GetComponent<Rigidbody>().isKinematic);
        }

        [Fact]
        public void HammeringEveryNailRestartsTheRound()
        {
            App app = new App("Hammer");
            HammerSceneRuler ruler = HammerSceneRuler.instance;
            Transform hammer = app.Find("Hammer").transform;
            Vector3 start = hammer.position;
            Dingzi[] nails = ruler.dingzi.ToArray();
            // Three blows per nail: the count text then equals the number of nails and every nail
            // object is destroyed.
            app.Run(string.Concat(nails.Select(n => Hit(n, 3))));
            Assert.Equal(nails.Length.ToString(), app.Get<Text>("count").text);
            Assert.All(nails, n => Assert.False(n));
            Vector3 at = hammer.position;
            // This tap leaves the hammer where it was while the wall is near x 0; a second later
            // the wall is between 3.7 and 4, the hammer is back and 5 to 10 new nails exist.
            app.Run("tap 60 690\nwait 1.4");
            Assert.Equal(at, hammer.position);
            Assert.InRange(ruler.wall.transform.position.x, 0, 0.2f);
            app.Run("wait 1");
            Assert.InRange(ruler.wall.transform.position.x, 3.7f, 4);
            Assert.Equal(start, hammer.position);
            Assert.InRange(ruler.dingzi.Count, 5, 10);
            app.Run(Hit(ruler.dingzi[0]));
            // Three sounds per first-round nail plus one for the blow on a new nail.
            Assert.Equal(nails.Length * 3 + 1, app.Count("sound dingzi"));
        }

        [Fact]
        public void ANailHasThreeLivesTheRoundWaitsForEveryNailAndAMissHitsTheBoard()
        {
            App app = new App("Hammer");
            Dingzi nail = HammerSceneRuler.instance.dingzi[0];
            app.Run(Hit(nail, 2));
            Assert.True(nail.dingzi.activeSelf);
            // Each blow drives the nail 0.046 down from 0.1, so two leave it at 0.1 − 0.092 =
            // 0.008 and still showing.
            Assert.Equal(0.1f - 2 * 0.046f, nail.dingzi.transform.localPosition.y, 3);
            app.Run(Hit(nail));
            // The third blow hides the nail and shows its red marker and counts 1, while the
            // Dingzi object and the touch panel stay alive.
            Assert.False(nail.dingzi.activeSelf);
            Assert.True(nail.red.activeSelf);
            Assert.Equal("1", app.Get<Text>("count").text);
            Assert.True(nail);
            Assert.True(HammerSceneRuler.instance.hammerTouchPannel.enabled);
            // A fourth tap there gives no dingzi sound but a wall sound and an active wallParticle
            // clone.
            app.Run(Hit(nail));
            Assert.Equal(3, app.Count("sound dingzi"));
            Assert.Contains(app.Lines, l => l.StartsWith("sound wall"));
            Assert.True(app.Find("wallParticle(Clone)").activeSelf);
        }

        [Fact]
        public void ASwipeDownSlashesThePencilsTheStackIsRestockedAndKey1BreaksThem()
        {
            App app = new App("Pencil");
            // Sorted by y, index 0 is the lowest pencil and 11 the highest.
            Pencil[] pencils = Object.FindObjectsOfType<Pencil>().OrderBy(p => p.transform.position.y).ToArray();
            // One swipe starts one slice and gives 12 vibrations, as many as the pencils, ending
            // with the desk sound; the lowest pencil's r1 moves at 2.4 along x, the highest one's
            // r2 at −0.2.
            app.Run(Swipe + "\nwait 0.5");
            Assert.Equal(1, app.Count("sound sliceStart"));
            Assert.Equal(12, app.Count("vibrate 150"));
            Assert.Equal("sound sliceDesk", app.Lines.Last());
            Assert.Equal(2.4f, pencils[0].r1.velocity.x, 3);
            Assert.Equal(-0.2f, pencils[11].r2.velocity.x, 3);
            app.Run("wait 1.2");
            // 1.2 s later every old pencil is gone and 12 new ones have trigger set; key Alpha1
            // then gives 12 more vibrations.
            Assert.All(pencils, p => Assert.False(p));
            Assert.Equal(12, Object.FindObjectsOfType<Pencil>().Count(p => p.trigger));
            app.Run("key Alpha1");
            Assert.Equal(24, app.Count("vibrate 150"));
        }

        [Fact]
        public void OnlyOneFastDownwardSwipeAtATimeSlashes()
        {
            App app = new App("Pencil");
            // None of these starts a slice: a 40 px drag, an upward drag, and a 600 px downward
            // move held 0.6 s before release.
            app.Run("drag 540 1600 540 1560 20\ndrag 540 1000 540 1600 5\ndown 540 1600\nmove 540 1000\nwait 0.6\nup");
            Assert.Equal(0, app.Count("sound sliceStart"));
            // Two swipes back to back start only one slice; after 1.5 s a further swipe starts the
            // second.
            app.Run(Swipe + "\n" + Swipe + "\nwait 1.5");
            Assert.Equal(1, app.Count("sound sliceStart"));
            app.Run(Swipe);
            Assert.Equal(2, app.Count("sound sliceStart"));
        }
    }
}
