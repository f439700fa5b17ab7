using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static class TapMusicScene
    {
        [Scene("TapMusic")]
        public static void Build()
        {
            Player.Build.Camera(new Vector3(0, 0, -10), Vector3.zero);
            Transform canvas = Player.Build.Ui("Canvas", null).transform;
            Transform panel = Player.Build.Ui("GamePannel", canvas, default, new Vector2(0, -160), typeof(GamePannel)).transform;
            Animator indicator = Player.Build.Ui("indicator", panel).AddComponent<Animator>();
            AnimationClip move = Player.Build.Animation(indicator, "IdicatorMove", 3, false);
            move.moves = true;
            move.moveTo = new Vector3(0, -1800, 0);

            GameObject pad = Engine.Prefab(Player.Build.Ui("TapMusicItem", null, default, default, typeof(Image), typeof(Animator), typeof(AudioSource)));
            TapMusicItem item = pad.AddComponent<TapMusicItem>();
            item.icon = pad.GetComponent<Image>();
            item.animator = pad.GetComponent<Animator>();
            item.audioSource = pad.GetComponent<AudioSource>();
            item.icon.sprite = item.black = Player.Build.Sprite("black");
            item.white = Player.Build.Sprite("white");

            GameObject gridObject = Player.Build.Ui("Grid", panel, default, default, typeof(GridLayoutGroup));
            gridObject.GetComponent<GridLayoutGroup>().cellSize = new Vector2(120, 120);
            gridObject.GetComponent<GridLayoutGroup>().constraintCount = 9;
            Grid grid = gridObject.AddComponent<Grid>();
            grid.clips = Player.Build.Clips("pad", 9);
            grid.TapMusicItemPrefab = pad;
            grid.idecator = indicator;
        }
    }
}
