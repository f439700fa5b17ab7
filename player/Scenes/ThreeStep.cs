/*
 * Builds the three-in-a-row board: a ruler with sounds and two piece prefabs, nine cells in a 3 by
 * 3 grid, and eight line checkers for the rows, columns and diagonals, each with an inactive red
 * and blue marker. The cell and checker arrays are written into the ruler's non-public instance
 * fields grids and checkers by reflection.
 */
using System.Reflection;
using UnityEngine;
using static Player.Build;

namespace Player
{
    public static class ThreeStepScene
    {
        [Scene("ThreeStep")]
        public static void Build()
        {
            Camera(new Vector3(0, 0, -10), Vector3.zero, true, 11.7f);
            GameObject rulerObject = Make("ThreeStepRuler");
            ThreeStepRuler ruler = rulerObject.AddComponent<ThreeStepRuler>();
            ruler.source = rulerObject.AddComponent<AudioSource>();
            ruler.placePieceClip = Clips("place", 3);
            ruler.drawClip = Clip("draw", 1);
            ruler.playerWinClip = Clip("playerWin", 1);
            ruler.npcWinClip = Clip("npcWin", 1);
            ruler.playerPiecePrefab = Engine.Prefab(Box("PlayerPiece", null, Vector3.zero, Vector3.one * 2, 8, "Player"));
            // Both pieces are 2-unit boxes and differ only in their last argument, Player or Ball.
            ruler.npcPiecePrefab = Engine.Prefab(Box("NpcPiece", null, Vector3.zero, Vector3.one * 2, 8, "Ball"));

            ThreeStepGrid[] grids = new ThreeStepGrid[9];
            for (int i = 0; i < 9; i++)
            {
                // i % 3 picks the column and i / 3 the row. Cell 0 is at (-3, 3), cell 4 at (0, 0)
                // and cell 8 at (3, -3), on a 3-unit spacing with 2.8-wide cells.
                Vector3 position = new Vector3((i % 3 - 1) * 3, (1 - i / 3) * 3, 0);
                grids[i] = Box("Cell" + i, rulerObject.transform, position, new Vector3(2.8f, 2.8f, 1), 6).AddComponent<ThreeStepGrid>();
            }
            string[] names = { "Row0", "Row1", "Row2", "Column0", "Column1", "Column2", "Diagonal1", "Diagonal2" };
            // Rows start at x -6 on their y, and columns start at y 6 on their x. The diagonals
            // start at the top corners (-6, 6) and (6, 6), one cell beyond the board.
            Vector3[] starts = { new Vector3(-6, 3, 0), new Vector3(-6, 0, 0), new Vector3(-6, -3, 0), new Vector3(-3, 6, 0), new Vector3(0, 6, 0), new Vector3(3, 6, 0), new Vector3(-6, 6, 0), new Vector3(6, 6, 0) };
            Vector3[] eulers = { new Vector3(0, 90, 0), new Vector3(90, 0, 0), new Vector3(45, 90, 0), new Vector3(45, -90, 0) };
            ThreeStepChecker[] checkers = new ThreeStepChecker[8];
            for (int i = 0; i < 8; i++)
            {
                GameObject line = Make(names[i], rulerObject.transform, starts[i]);
                // Rows 0 to 2 use eulers[0] and columns 3 to 5 use eulers[1], because i / 3 gives
                // 0 or 1 below 6. Diagonals 6 and 7 use eulers[2] and eulers[3], because i - 4
                // gives 2 or 3.
                line.transform.eulerAngles = eulers[i < 6 ? i / 3 : i - 4];
                checkers[i] = line.AddComponent<ThreeStepChecker>();
                checkers[i].red = Inactive(Make("red", line.transform));
                checkers[i].blue = Inactive(Make("blue", line.transform));
            }
            BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            // GetField returns null when the name or flags don't match, and SetValue then throws.
            // Renaming either field in ThreeStepRuler breaks this build.
            typeof(ThreeStepRuler).GetField("checkers", flags).SetValue(ruler, checkers);
            typeof(ThreeStepRuler).GetField("grids", flags).SetValue(ruler, grids);
        }
    }
}
