using UnityEngine;
using UnityEngine.UI;
using static Player.Build;

namespace Player
{
    public static class c1Scene
    {
        [Scene("c1")]
        public static void Build()
        {
            Camera(Vector3.zero, Vector3.zero);
            Make("YanHuaTemp", null, Vector3.zero, typeof(YanHuaTemp));
            GameManager3 gameManager = Make("GameManager3").AddComponent<GameManager3>();
            gameManager.endParticle = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                gameManager.endParticle[i] = Engine.Prefab(Make("firework" + i, null, new Vector3(0, 3, 20)));
            }
            // The firework that opens the scene: only particleEff clears it.
            Make("opening", null, new Vector3(0, 3, 20), typeof(particleEff));

            GameObject canvas = Ui("Canvas", null);
            GameObject panel = Ui("panel", canvas.transform, new Vector2(0, 60), new Vector2(0, 360 - Screen.height));
            GameObject marker = Ui("bg", panel.transform, new Vector2(70, 50), new Vector2(-810, -50), typeof(Image));
            marker.transform.position = new Vector3(170, 210, 0);
            for (int i = 0; i < 4; i++)
            {
                float x = 70 + 260 * i;
                Button button = Button("type" + i, panel.transform, null, new Vector2(x, 50), new Vector2(x + 200 - Screen.width, -50));
                button.transform.position = new Vector3(x + 100, 210, 0);
                button.gameObject.AddComponent<FireworkType>().bg = marker;
            }
            Button("back", canvas.transform, gameManager.backToMain, new Vector2(40, 1980), new Vector2(-840, -200));
        }
    }
}
