using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static class fireworkScene
    {
        [Scene("firework")]
        public static void Build()
        {
            Player.Build.Camera(new Vector3(0, 0, -10), Vector3.zero);
            Player.Build.Box("area", null, new Vector3(0, 0.8f, 0), new Vector3(6, 10, 0.1f), 0, "area");
            Player.Build.Box("backdrop", null, new Vector3(0, 0, 1), new Vector3(8, 14, 0.1f));
            GameManager gameManager = Player.Build.Make("GameManager").AddComponent<GameManager>();
            gameManager.bg = Player.Build.Make("bg");
            gameManager.moveParticle = Engine.Prefab(Player.Build.Make("trail"));
            gameManager.endParticle = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                gameManager.endParticle[i] = Engine.Prefab(Player.Build.Make("burst" + i, null, Vector3.zero, typeof(particleEff)));
            }

            GameObject canvas = Player.Build.Ui("Canvas", null, default, default, typeof(GameScene));
            GameScene gameScene = canvas.GetComponent<GameScene>();
            gameScene.background = Player.Build.Ui("background", canvas.transform, default, default, typeof(Image));
            ((RectTransform)gameScene.background.transform).sizeDelta = new Vector2(1080, 1920);
            Player.Build.Button("quit", canvas.transform, gameScene.QuitGame, new Vector2(40, 60), new Vector2(-840, -2080));
        }
    }
}
