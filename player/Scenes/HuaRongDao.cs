using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Player.Build;

namespace Player
{
    public static class HuaRongDaoScene
    {
        [Scene("HuaRongDao")]
        public static void Build()
        {
            Camera(new Vector3(0, 0, -10), Vector3.zero);
            Transform canvas = Ui("Canvas", null).transform;
            // The panel's top edge sits 160 px below the canvas's top.
            Transform panel = Ui("GamePannel", canvas, default, new Vector2(0, -160), typeof(GamePannel)).transform;
            HuaRongDaoGrid grid = Ui("HuaRongDaoGrid", panel).AddComponent<HuaRongDaoGrid>();
            grid.sprites = new List<Sprite>();
            grid.items = new HuarongItem[8];
            // Eight tiles of 290 px, 300 apart, on a 3 x 3 board in the panel's 1080 x 2100 px once the cutout is taken off.
            for (int i = 0; i < 8; i++)
            {
                // x is 90, 390 or 690 and y is 1200, 900 or 600, using integer i / 3. Tile 8 takes
                // (390, 600), which leaves the cell at (690, 600) empty.
                Vector2 corner = new Vector2(90 + i % 3 * 300, 1200 - i / 3 * 300);
                // The right and top edges land at corner + 290 inside the 1080 x 2100 panel.
                GameObject tile = Ui("Tile" + (i + 1), grid.transform, corner, corner + new Vector2(290 - 1080, 290 - 2100), typeof(Image), typeof(BoxCollider2D));
                // The position is the tile's centre, 145 = 290 / 2.
                tile.transform.position = corner + new Vector2(145, 145);
                // Tags alternate by index: even tiles are Ball, odd tiles Untagged.
                tile.tag = i % 2 == 0 ? "Ball" : "Untagged";
                tile.GetComponent<BoxCollider2D>().size = new Vector2(290, 290);
                // Zero gravity keeps the tiles from falling.
                tile.AddComponent<Rigidbody2D>().gravityScale = 0;
                Sound(tile, "hit");
                Sound(tile, "hit");
                grid.items[i] = tile.AddComponent<HuarongItem>();
                grid.items[i].img = tile.GetComponent<Image>();
                // Sprites "1" to "8" match items by index.
                grid.sprites.Add(Sprite((i + 1).ToString()));
            }
        }
    }
}
