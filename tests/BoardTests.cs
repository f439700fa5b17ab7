/*
 * Plays the ThreeStep board, the TapMusic pad grid, the HuaRongDao tiles and the Hypnosis spiral
 * through App scripts and checks logged lines, component state and the cells that pieces occupy.
 * Taps turns board cells 0 to 8 into screen taps and Cells turns tagged pieces back into sorted
 * cell numbers, so moves and outcomes read as cell numbers. Every tap from Taps is followed by 1.1
 * s of waiting, and the asserts expect the computer's reply within that time.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class BoardTests
    {
        /// <summary>Taps the cells, each followed by the computer's reply.</summary>
        static string Taps(params int[] cells) => string.Join("\n", cells.Select(c => $"tap {240 + c % 3 * 300} {1470 - c / 3 * 300}\nwait 1.1"));

        /// <summary>
        /// Pieces sit 3 units apart with cell 4 at the origin: (−3, 3) gives 0, (0, 0) gives 4 and
        /// (3, −3) gives 8; sorting lets asserts compare whole arrays.
        /// </summary>
        static int[] Cells(string tag) => GameObject.FindGameObjectsWithTag(tag)
            .Select(g => (int)System.MathF.Round(g.transform.position.x / 3 + 1 + 3 * (1 - g.transform.position.y / 3))).OrderBy(i => i).ToArray();

        [Fact]
        public void ThreeStepWinShowsTheBannerThenClearsTheBoardForTheNextRound()
        {
            Random.InitState(1);
            // The tap at (840, 1470) is cell 2, so the player holds 2, 4 and 6, the line
            // Diagonal2.
            App app = new App("ThreeStep").Run(Taps(0, 4, 6) + "\ntap 840 1470\nwait 0.6");
            Assert.Contains("玩家胜利Diagonal2,3", app.Lines);
            Assert.Contains("sound playerWin", app.Lines);
            GameObject red = app.Find("Diagonal2").transform.Find("red").gameObject;
            Assert.True(red.activeSelf);
            // The red marker is up 0.6 s after the winning tap and gone 1.1 s later, when both
            // players' pieces are cleared; a second after that the computer holds cell 0.
            app.Run("wait 1.1");
            Assert.False(red.activeSelf);
            Assert.Contains("清空", app.Lines);
            Assert.Empty(Cells("Player").Concat(Cells("Ball")));
            app.Run("wait 1");
            Assert.Equal(new[] { 0 }, Cells("Ball"));
        }

        [Fact]
        public void TheComputerTakesTheFirstFreeCellBlocksAndPrefersItsOwnLine()
        {
            App app = new App("ThreeStep").Run(Taps(0, 2));
            // After the player's 0 and 2 the computer took the first free cells, 1 and then 3.
            Assert.Equal(new[] { 1, 3 }, Cells("Ball"));
            app.Run(Taps(6));
            // The player's 2 and 6 threaten 4 on the diagonal, and the computer blocks there.
            Assert.Equal(new[] { 1, 3, 4 }, Cells("Ball"));
            app.Run(Taps(5));
            // Holding 1 and 4, the computer completes Column1 at 7 rather than blocking the
            // player's 2 and 5 at 8.
            Assert.Equal(new[] { 1, 3, 4, 7 }, Cells("Ball"));
            Assert.Contains("电脑胜利", app.Lines);
            Assert.Contains("sound npcWin", app.Lines);
            Assert.True(app.Find("Column1").transform.Find("blue").gameObject.activeSelf);
        }

        [Fact]
        public void AFullBoardWithNoLineIsADraw()
        {
            // The player's five cells and the computer's replies fill the board with no line of
            // three, so no line may contain 胜利.
            App app = new App("ThreeStep").Run(Taps(0, 2, 4, 5, 7));
            Assert.Contains("平局", app.Lines);
            Assert.Contains("sound draw", app.Lines);
            Assert.DoesNotContain(app.Lines, l => l.Contains("胜利"));
        }

        [Fact]
        public void TapMusicDragTurnsPadsWhiteAndTheLoopPlaysThem()
        {
            // The finger slides along y 2040; pads 1 to 3 of row 0 turn white and pad 4 does not,
            // and the loop plays them as sound pad2 to pad4, one above the index.
            App app = new App("TapMusic").Run("drag 60 2040 420 2040 6\nwait 3.2");
            TapMusicItem[,] items = app.Get<Grid>("Grid").items;
            Assert.Equal(new[] { true, true, true, false }, Enumerable.Range(1, 4).Select(j => items[0, j].IsWhite));
            Assert.Equal("white", items[0, 1].icon.sprite.name);
            Assert.Equal(new[] { "sound pad2", "sound pad3", "sound pad4" }, app.Lines.Where(l => l.StartsWith("sound")));
        }

        [Fact]
        public void APadFlipsOnceAPressAndAgainOnTheNextPress()
        {
            // Sliding back onto pad 1 within the same press leaves it white; only the next press,
            // starting elsewhere, flips it back.
            App app = new App("TapMusic").Run("down 60 2040\nmove 180 2040\nmove 300 2040\nmove 180 2040\nup");
            TapMusicItem[,] items = app.Get<Grid>("Grid").items;
            Assert.True(items[0, 1].IsWhite);
            Assert.True(items[0, 2].IsWhite);
            app.Run("down 60 1920\nmove 180 2040\nup");
            Assert.False(items[0, 1].IsWhite);
        }

        [Fact]
        public void EachStepPlaysWhileTheIndicatorMarksIt()
        {
            App app = new App("TapMusic");
            // With only pad [0, 0] white, pad1 is the sole sound, so each time it appears the
            // indicator must be at step 0.
            app.Get<Grid>("Grid").items[0, 0].IsWhite = true;
            Animator indicator = app.Get<Animator>("indicator");
            int plays = 0;
            for (int frame = 0; frame < 200; frame++)
            {
                app.Take();
                Engine.Frame();
                if (app.Lines.Contains("sound pad1"))
                {
                    plays++;
                    // normalizedTime × 15 must round to 0, so normalizedTime may be at most 1/30.
                    Assert.Equal(0, (int)System.MathF.Round(indicator.normalizedTime * 15));
                }
            }
            Assert.NotEqual(0, plays);
        }

        [Fact]
        public void HuaRongDaoTileDraggedFastIntoABallTileSoundsAndVibrates()
        {
            // A 200 px downward drag must leave Tile2 at (0, −8000); placed on the ball tile at
            // (535, 1045) it sounds the hit and then vibrates for 100.
            App app = new App("HuaRongDao").Run("drag 535 1345 535 1145 4");
            Assert.Equal(new Vector2(0, -8000), app.Get<Rigidbody2D>("Tile2").velocity);
            app.Run("place Tile2 535 1045 0\nwait 0.05");
            Assert.Equal(new[] { "sound hit", "vibrate 100" }, app.Lines.Where(l => l.StartsWith("sound") || l.StartsWith("vibrate")));
        }

        [Fact]
        public void TheShuffleShowsEachSpriteOnceInTheOrderLogged()
        {
            App app = new App("HuaRongDao");
            string[] shown = Enumerable.Range(1, 8).Select(n => app.Get<Image>("Tile" + n).sprite.name).ToArray();
            // The shuffle logs each sprite name as a one-character line; these must match tiles 1
            // to 8 in order and, sorted, read 12345678 with none repeated or missing.
            Assert.Equal(shown, app.Lines.Where(l => l.Length == 1));
            Assert.Equal("12345678", string.Concat(shown.OrderBy(s => s)));
        }

        [Fact]
        public void OnlyAHitFasterThan100OnABallTileSounds()
        {
            App app = new App("HuaRongDao");
            Rigidbody2D tile = app.Get<Rigidbody2D>("Tile2");
            // At exactly 100 the hit stays silent; with 101 the placement at (835, 1045) stays
            // silent too, and only the one at (235, 745) sounds.
            tile.velocity = new Vector2(0, -100);
            app.Run("place Tile2 535 1045 0\nwait 0.05");
            tile.velocity = new Vector2(0, -101);
            app.Run("place Tile2 835 1045 0\nwait 0.05");
            Assert.DoesNotContain("sound hit", app.Lines);
            app.Run("place Tile2 235 745 0\nwait 0.05");
            Assert.Contains("sound hit", app.Lines);
        }

        [Fact]
        public void HypnosisSoundsComeAtTheSpiralsPaceAndFasterAfterATap()
        {
            App app = new App("Hypnosis").Run("wait 2");
            Assert.Equal(new[] { "sound hypnosis1", "sound hypnosis2" }, app.Take().Where(l => l.StartsWith("sound")));
            app.Run("tap 540 1170\nwait 2");
            Assert.Equal(3, app.Lines.Count(l => l.StartsWith("sound")));
        }

        [Fact]
        public void EachTapStepsTheSpeedThrough15And2BackTo1()
        {
            App app = new App("Hypnosis");
            // The speeds after four taps, 1.5, 2, 1 and 1.5, show a cycle of 1, 1.5 and 2.
            float[] speeds = Enumerable.Range(0, 4).Select(_ => app.Run("tap 540 1170").Get<Animator>("Hypnosis").speed).ToArray();
            Assert.Equal(new[] { 1.5f, 2f, 1f, 1.5f }, speeds);
        }
    }
}
