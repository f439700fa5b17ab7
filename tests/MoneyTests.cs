/*
 * Plays the coin bank, note counting, music box, breaker and gear scenes with touches, with place
 * commands that put named objects at world points, and with waits. It then checks physics state,
 * animator times, rotations and the sound and vibrate lines the player prints. Around builds a
 * gesture on a 300 px circle at the given angles. Sounds empties every printed line through
 * App.Take, so each call only sees what came after the previous empty.
 */
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

namespace Tests
{
    public class MoneyTests
    {
        /// <summary>
        /// Puts coinMiddle at height 0.73 over the slot and gives it 0.05 s to be eaten; later
        /// tests drop coins into the pig at this same point.
        /// </summary>
        const string Slot = "place coinMiddle 0.02 0.73 -0.24\nwait 0.05";

        // Moves at these angles, clockwise from up, 300 px round (x, y).
        static string Around(float x, float y, string then, params int[] angles) => string.Join("\n", angles.Select(a => $"move {Math.Round(x + 300 * Math.Sin(a * Math.PI / 180))} {Math.Round(y + 300 * Math.Cos(a * Math.PI / 180))}\n{then}"));

        /// <summary>
        /// eulerAngles returns 0 to 360, so a turn the other way reads as 360 minus the angle.
        /// </summary>
        static float Y(App app, string name) => app.Find(name).transform.eulerAngles.y;

        /// <summary>
        /// Clears every printed line, not only the sound ones.
        /// </summary>
        static string[] Sounds(App app) => app.Take().Where(l => l.StartsWith("sound")).ToArray();

        [Fact]
        public void ACoinDroppedInTheSlotIsSavedAndATapGivesItBack()
        {
            // While the finger holds the coin picked at 540, 431, gravity is off.
            App app = new App("SaveMoney").Run("down 540 431\nmove 560 1800\nwait 0.1");
            Assert.False(app.Get<Rigidbody>("coinMiddle").useGravity);
            // Released over the slot at height 0.9, the coin becomes a trigger and is turned to 90
            // degrees about x.
            app.Run("place coinMiddle 0.02 0.9 -0.24\nup");
            Assert.True(app.Get<MeshCollider>("coinMiddle").isTrigger);
            Assert.Equal(90, app.Find("coinMiddle").transform.eulerAngles.x, 1);
            // Once it falls into the slot, the eat sound plays and the bank records one Middle
            // icon.
            app.Run(Slot);
            Assert.Contains("sound eat", app.Lines);
            Assert.Equal(new[] { SaveMoneyCoin.SaveMoneySize.Middle }, app.Get<PiggyBank>("PiggyBank").icons);
            // Tapping the pig at 540, 853 throws out a clone of the coin at 3.5 upward and empties
            // the icons.
            app.Run("tap 540 853");
            Assert.Equal(3.5f, app.Get<Rigidbody>("coinMiddle(Clone)").velocity.y);
            Assert.Empty(app.Get<PiggyBank>("PiggyBank").icons);
        }

        /// <summary>
        /// Releases just left of the slot, just right of it, or too low at 0.82 are refused; -0.08,
        /// 0.83 is taken.
        /// </summary>
        [Theory]
        [InlineData(-0.09f, 0.9f, false)]
        [InlineData(0.125f, 0.9f, false)]
        [InlineData(0.02f, 0.82f, false)]
        [InlineData(-0.08f, 0.83f, true)]
        public void OnlyACoinLetGoOverTheSlotIsTaken(float x, float y, bool taken)
        {
            App app = new App("SaveMoney").Run($"down 540 431\nmove 540 2300\nplace coinMiddle {x} {y} -0.24\nwait 0.1\nup\nwait 0.05");
            Rigidbody body = app.Get<Rigidbody>("coinMiddle");
            Assert.Equal(taken, app.Get<MeshCollider>("coinMiddle").isTrigger);
            // pull is the unit vector from the release point toward (0, 1.158, -0.2); a refused
            // coin moves at speed 1 along it, and a taken one at 0, compared to one decimal.
            Vector3 pull = (new Vector3(0, 1.158f, -0.2f) - new Vector3(x, y, -0.24f)).normalized;
            Assert.Equal(taken ? 0 : 1, Vector3.Dot(body.velocity, pull), 1);
            Assert.True(body.useGravity);
        }

        [Fact]
        public void OnlyAFallingCoinIsEatenOrPushed()
        {
            // While the finger still holds the coin, placing it at the slot does not get it eaten;
            // after release and a drop from 0.25 it is eaten.
            App app = new App("SaveMoney").Run("down 540 431\nwait 0.05\n" + Slot);
            Assert.NotNull(GameObject.Find("coinMiddle"));
            app.Run("up\nwait 0.05\nplace coinMiddle 0 0.25 -0.24\nwait 0.05\n" + Slot);
            Assert.Null(GameObject.Find("coinMiddle"));
            // A coinSmall placed at x 0.3, height 0.5 gets velocity (-1, 0, 0).
            app.Run("place coinSmall 0.3 0.5 -0.24\nwait 0.05");
            Assert.Equal(new Vector3(-1, 0, 0), app.Get<Rigidbody>("coinSmall").velocity);
        }

        [Fact]
        public void ThePigGivesTheLastCoinFirstAndEmptyNothing()
        {
            // Small goes in first and large second; taps give back the large, then the small, and
            // a third tap on the emptied pig leaves three coins in the scene.
            App app = new App("SaveMoney").Run("place coinSmall 0 0.73 -0.24\nwait 0.05\nplace coinLarge 0 0.73 -0.24\nwait 0.05\ntap 540 853");
            Assert.NotNull(GameObject.Find("coinLarge(Clone)"));
            app.Run("tap 540 853");
            Assert.NotNull(GameObject.Find("coinSmall(Clone)"));
            app.Run("tap 540 853");
            Assert.Equal(3, Object.FindObjectsOfType<SaveMoneyCoin>().Length);
        }

        [Fact]
        public void ANoteDrawnDownAQuarterFliesOffForANewOne()
        {
            // The animator's time is the downward pull over 585 px, a quarter of the 2340 px
            // height; this 700 px drag passes it, so the note flies.
            App app = new App("CountMoney").Run("drag 540 1500 540 800 7\nwait 0.1");
            Assert.Equal(new[] { "sound beginCount", "sound fly" }, Sounds(app));
            TopMoney[] notes = Object.FindObjectsOfType<TopMoney>();
            // The flown note plays Fly and loses its collider, a new note waits at the origin, and
            // after 0.5 s only the new one is left.
            Assert.Equal("Fly", notes[0].GetComponent<Animator>().state);
            Assert.Null(notes[0].GetComponent<BoxCollider>());
            Assert.Equal(Vector3.zero, notes[1].transform.position);
            app.Run("wait 0.5");
            Assert.Equal(notes[1], Object.FindObjectsOfType<TopMoney>().Single());
        }

        [Fact]
        public void TheCountFollowsTheFingerRewindsAndCompletesAtAQuarter()
        {
            App app = new App("CountMoney").Run("down 540 1500\nmove 540 1200\nmove 540 1400");
            Animator animator = app.Get<Animator>("TopMoney");
            // Time follows the finger's net pull: 1500 down to 1200 is 300 / 585, and moving back
            // up to 1400 rewinds it to 100 / 585.
            Assert.Equal(100 / 585f, animator.normalizedTime, 3);
            app.Run("move 540 1600\nmove 540 1266\nup\nwait 0.2");
            // 1500 - 1266 = 234 px, so 0.4; after release the time falls by one unit a second, 0.2
            // over the wait plus one 1/60 s frame.
            Assert.Equal(0.4f - 1 / 60f - 0.2f, animator.normalizedTime, 3);
            app.Run("wait 0.3");
            Assert.Equal(0, animator.normalizedTime, 3);
            // 916 is 584 px below 1500, one short of the quarter; 915 reaches 585 and plays fly.
            app.Run("down 540 1500\nmove 540 916");
            Assert.DoesNotContain("sound fly", app.Lines);
            app.Run("move 540 915");
            Assert.Contains("sound fly", app.Lines);
        }

        [Fact]
        public void TheEditorItemLaysNotesAStepApart()
        {
            // The menu item lays 20 notes, the i-th at the editor's position plus i steps.
            App app = new App("CountMoney").Run("menu MoneyEditorMode 制造钱");
            MoneyEditorMode editor = app.Get<MoneyEditorMode>("MoneyEditorMode");
            Vector3[] notes = Engine.Live().Where(g => g.name == "Money(Clone)").Select(g => g.transform.position).ToArray();
            Assert.Equal(Enumerable.Range(1, 20).Select(i => editor.transform.position + editor.step * i), notes);
        }

        [Fact]
        public void CrankingPlaysTheTuneBothWaysAndTheTopRunsDown()
        {
            // Going down at 540, 1146 is the top of the 300 px circle round 540, 846; six 60
            // degree steps 0.2 s apart play six notes.
            App app = new App("MusicBox").Run("wait 0.2\ndown 540 1146\n" + Around(540, 846, "wait 0.2", 60, 120, 180, 240, 300, 360));
            MusicBoxTop top = app.Get<MusicBoxTop>("MusicBoxTop");
            string[] notes = Sounds(app);
            // The first note shows which of the two tunes, indexs or idnexs2, is playing.
            var tune = (notes[0] == "sound note1" ? top.indexs : top.idnexs2).Select(i => "sound note" + i).ToArray();
            Assert.Equal(tune.Take(6), notes);
            app.Run(Around(540, 846, "wait 0.2", 300, 240) + "\nup");
            Assert.Equal(new[] { tune[6], tune[5] }, Sounds(app));
            // After release the top spins at 0.25 and runs down to 0 within 3 s.
            Assert.Equal(0.25f, top.speed);
            app.Run("wait 3");
            Assert.Equal(0, top.speed);
        }

        [Fact]
        public void TheCrankTurnsTheShortWayPastTheTop()
        {
            // 498, 1143 is -8 degrees on the circle (300 x sin 8 ≈ 42, 300 x cos 8 ≈ 297); moving
            // to +8 turns the crank 16 back to 344, the short way across the top.
            App app = new App("MusicBox").Run("wait 0.2\ndown 498 1143\n" + Around(540, 846, "wait 0.1", 8));
            Transform crank = app.Find("MusicBoxHandler").transform;
            Assert.Equal(344, crank.eulerAngles.z, 0);
            app.Run(Around(540, 846, "wait 0.1", 344));
            // Moving on to 344, that is -16, turns it 24 the other way, to 8; neither small turn
            // plays a note.
            Assert.Equal(8, crank.eulerAngles.z, 0);
            Assert.Empty(Sounds(app));
        }

        [Fact]
        public void NotesComeAtMostEveryFifthOfASecond()
        {
            // Three 60 degree steps 0.05 s apart give one note, and a step right after a 0.2 s
            // wait gives one more.
            App app = new App("MusicBox").Run("wait 0.2\ndown 540 1146\n" + Around(540, 846, "wait 0.05", 60, 120, 180));
            Assert.Single(Sounds(app));
            app.Run("wait 0.2\n" + Around(540, 846, "", 240));
            Assert.Single(Sounds(app));
        }

        [Fact]
        public void TheBreakerSwitchesBetweenNightAndDay()
        {
            // Each tap flips the breaker: first to night materials with the point light on and the
            // off sound, then back to day with the light off and the on sound.
            App app = new App("Duanluqi").Run("tap 540 1170");
            Assert.Equal("night", app.Get<MeshRenderer>("room0").sharedMaterials[0].name);
            Assert.Equal("nightCandle", app.Get<MeshRenderer>("candle").sharedMaterials[0].name);
            Assert.True(app.Find("pointLight").activeSelf);
            Assert.Equal(new[] { "sound off" }, Sounds(app));
            app.Run("tap 540 1170");
            Assert.Equal("day", app.Get<MeshRenderer>("room2").sharedMaterials[0].name);
            Assert.False(app.Find("pointLight").activeSelf);
            Assert.Equal(new[] { "sound on" }, Sounds(app));
        }

        [Fact]
        public void TheDialDrivesTheGearsClicksAndSpinsOn()
        {
            // Fifteen 6 degree steps from the top turn the dial to 90; the gears show 84 degrees
            // of dial, gear1 turned back by 84 to 276 and gear2 twice as far, 168.
            App app = new App("Gear").Run("down 540 1470\n" + Around(540, 1170, "", Enumerable.Range(1, 15).Select(i => i * 6).ToArray()));
            Assert.Equal(90, Y(app, "Handler"), 0);
            // The gears lag a frame: the last step is not theirs.
            Assert.Equal(360 - 84, Y(app, "gear1"), 0);
            Assert.Equal(168, Y(app, "gear2"), 0);
            Assert.Equal(108, Y(app, "gear3"), 0);
            Assert.Equal(5, app.Take().Count(l => l == "vibrate 150"));
            app.Run("up\nwait 0.5");
            // After release the dial spins on past 120 and vibrates at least three more times in
            // 0.5 s.
            Assert.True(Y(app, "Handler") > 120);
            Assert.True(app.Count("vibrate 150") >= 3);
        }

        [Fact]
        public void ATurnAcrossUpCountsTheShortWayRound()
        {
            // 447.29, 1455.32 is -18 degrees on the 300 px circle round 540, 1170; steps to -12,
            // -6 and 0 cross the top, and the last printed number is 6 rather than -354.
            App app = new App("Gear").Run("down 447.29 1455.32\n" + Around(540, 1170, "", 348, 354, 0) + "up");
            Assert.Equal(6, float.Parse(app.Lines.Last(l => l != "sound click" && l != "vibrate 150")), 0);
            app.Run("wait 0.2");
            Assert.InRange(Y(app, "Handler"), 20, 90);
        }

        [Fact]
        public void AClickEvery15DegreesAndNoneAfterAPause()
        {
            // Two 6 degree steps make 12, short of 15, so no click; four more reach 36, past 15
            // and 30, giving two vibrations.
            App app = new App("Gear").Run("down 540 1470\n" + Around(540, 1170, "", 6, 12));
            Assert.Equal(0, app.Count("sound click"));
            app.Run(Around(540, 1170, "", 18, 24, 30, 36));
            Assert.Equal(2, app.Count("vibrate 150"));
            // Take clears the lines so the next check sees only what the pause and release print.
            app.Take();
            app.Run("wait 0.2\nup\nwait 0.5");
            // After a 0.2 s pause, the release prints only 0 and the dial stays at 36 instead of
            // spinning on.
            Assert.Equal(new[] { "0" }, app.Lines);
            Assert.Equal(36, Y(app, "Handler"), 0);
        }
    }
}
