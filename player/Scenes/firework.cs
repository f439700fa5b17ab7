using UnityEngine;
using UnityEngine.UI;
using static Player.Build;

namespace Player
{
    public static class fireworkScene
    {
        [Scene("firework")]
        public static void Build()
        {
            Camera(new Vector3(0, 0, -10), Vector3.zero);
            Box("area", null, new Vector3(0, 0.8f, 0), new Vector3(6, 10, 0.1f), 0, "area");
            Box("backdrop", null, new Vector3(0, 0, 1), new Vector3(8, 14, 0.1f));
            GameManager gameManager = Make("GameManager").AddComponent<GameManager>();
            gameManager.bg = Make("bg");
            gameManager.moveParticle = Engine.Prefab(Make("trail"));
            gameManager.endParticle = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                gameManager.endParticle[i] = Engine.Prefab(Make("burst" + i, null, Vector3.zero, typeof(particleEff)));
            }

            GameObject canvas = Ui("Canvas", null, default, default, typeof(GameScene));
            GameScene gameScene = canvas.GetComponent<GameScene>();
            gameScene.background = Ui("background", canvas.transform, default, default, typeof(Image));
            ((RectTransform)gameScene.background.transform).sizeDelta = new Vector2(1080, 1920);
            Button("quit", canvas.transform, gameScene.QuitGame, new Vector2(40, 60), new Vector2(-840, -2080));
        }
    }
}
