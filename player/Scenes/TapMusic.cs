using UnityEngine;
using UnityEngine.UI;
using B = Player.Build;

namespace Player
{
    public static class TapMusicScene
    {
        [Scene("TapMusic")]
        public static void Build()
        {
            B.Camera(new Vector3(0, 0, -10), Vector3.zero);
            Transform canvas = B.Ui("Canvas", null).transform;
            Transform panel = B.Ui("GamePannel", canvas, default, new Vector2(0, -160), typeof(GamePannel)).transform;
            Animator indicator = B.Ui("indicator", panel).AddComponent<Animator>();
            AnimationClip move = B.Animation(indicator, "IdicatorMove", 3, false);
            move.moves = true;
            move.moveTo = new Vector3(0, -1800, 0);

            GameObject pad = Engine.Prefab(B.Ui("TapMusicItem", null, default, default, typeof(Image), typeof(Animator), typeof(AudioSource)));
            TapMusicItem item = pad.AddComponent<TapMusicItem>();
            item.icon = pad.GetComponent<Image>();
            item.animator = pad.GetComponent<Animator>();
            item.audioSource = pad.GetComponent<AudioSource>();
            item.icon.sprite = item.black = B.Sprite("black");
            item.white = B.Sprite("white");

            GameObject gridObject = B.Ui("Grid", panel, default, default, typeof(GridLayoutGroup));
            gridObject.GetComponent<GridLayoutGroup>().cellSize = new Vector2(120, 120);
            gridObject.GetComponent<GridLayoutGroup>().constraintCount = 9;
            Grid grid = gridObject.AddComponent<Grid>();
            grid.clips = B.Clips("pad", 9);
            grid.TapMusicItemPrefab = pad;
            grid.idecator = indicator;
        }
    }
}
