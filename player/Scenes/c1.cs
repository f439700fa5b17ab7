using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static class c1Scene
    {
        [Scene("c1")]
        public static void Build()
        {
            Player.Build.Camera(Vector3.zero, Vector3.zero);
            Player.Build.Make("YanHuaTemp", null, Vector3.zero, typeof(YanHuaTemp));
            GameManager3 gameManager = Player.Build.Make("GameManager3").AddComponent<GameManager3>();
            gameManager.endParticle = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                gameManager.endParticle[i] = Engine.Prefab(Player.Build.Make("firework" + i, null, new Vector3(0, 3, 20)));
            }
            // The firework that opens the scene: only particleEff clears it.
            Player.Build.Make("opening", null, new Vector3(0, 3, 20), typeof(particleEff));

            GameObject canvas = Player.Build.Ui("Canvas", null);
            GameObject panel = Player.Build.Ui("panel", canvas.transform, new Vector2(0, 60), new Vector2(0, 360 - Screen.height));
            GameObject marker = Player.Build.Ui("bg", panel.transform, new Vector2(70, 50), new Vector2(-810, -50), typeof(Image));
            marker.transform.position = new Vector3(170, 210, 0);
            for (int i = 0; i < 4; i++)
            {
                float x = 70 + 260 * i;
                Button button = Player.Build.Button("type" + i, panel.transform, null, new Vector2(x, 50), new Vector2(x + 200 - Screen.width, -50));
                button.transform.position = new Vector3(x + 100, 210, 0);
                button.gameObject.AddComponent<FireworkType>().bg = marker;
            }
            Player.Build.Button("back", canvas.transform, gameManager.backToMain, new Vector2(40, 1980), new Vector2(-840, -200));
        }
    }
}
