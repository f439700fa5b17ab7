/*
 * Builds the tap pad scene: a canvas panel with a moving indicator and a 9-column grid. No pads
 * are made here. Grid holds the pad prefab, nine pad clips and the indicator's Animator.
 */
using UnityEngine;
using UnityEngine.UI;
using static Player.Build;

namespace Player
{
    public static class TapMusicScene
    {
        [Scene("TapMusic")]
        public static void Build()
        {
            Camera(new Vector3(0, 0, -10), Vector3.zero);
            Transform canvas = Ui("Canvas", null).transform;
            Transform panel = Ui("GamePannel", canvas, default, new Vector2(0, -160), typeof(GamePannel)).transform;
            Animator indicator = Ui("indicator", panel).AddComponent<Animator>();
            // The 3-second clip does not loop and moves the indicator to y -1800. moveFrom is left
            // unset.
            AnimationClip move = Animation(indicator, "IdicatorMove", 3, false);
            move.moves = true;
            move.moveTo = new Vector3(0, -1800, 0);

            // The pad prefab is built from an Image, an Animator and an AudioSource, and its
            // TapMusicItem is given all three.
            GameObject pad = Engine.Prefab(Ui("TapMusicItem", null, default, default, typeof(Image), typeof(Animator), typeof(AudioSource)));
            TapMusicItem item = pad.AddComponent<TapMusicItem>();
            item.icon = pad.GetComponent<Image>();
            item.animator = pad.GetComponent<Animator>();
            item.audioSource = pad.GetComponent<AudioSource>();
            // Pads start on the black sprite, which is also kept in black; white holds the other
            // sprite.
            item.icon.sprite = item.black = Sprite("black");
            item.white = Sprite("white");

            GameObject gridObject = Ui("Grid", panel, default, default, typeof(GridLayoutGroup));
            gridObject.GetComponent<GridLayoutGroup>().cellSize = new Vector2(120, 120);
            // A count of nine matches the nine pad clips given to Grid below. Cells are 120
            // square.
            gridObject.GetComponent<GridLayoutGroup>().constraintCount = 9;
            Grid grid = gridObject.AddComponent<Grid>();
            grid.clips = Clips("pad", 9);
            grid.TapMusicItemPrefab = pad;
            grid.idecator = indicator;
        }
    }
}
