using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static class mode4Scene
    {
        [Scene("mode4")]
        public static void Build()
        {
            Player.Build.Camera(Vector3.zero, Vector3.zero).gameObject.AddComponent<TuoLuoYi>();
            GameManagerM4 gameManager = Player.Build.Make("GameManagerM4").AddComponent<GameManagerM4>();
            gameManager.moveParticle = Engine.Prefab(Player.Build.Make("trail"));
            gameManager.endParticle = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                gameManager.endParticle[i] = Engine.Prefab(Player.Build.Make("burst" + i));
            }

            GameObject canvas = Player.Build.Ui("Canvas", null);
            Player.Build.Ui("Webcam", canvas.transform, default, default, typeof(RawImage), typeof(AspectRatioFitter), typeof(Webcam_Test));
            Player.Build.Button("back", canvas.transform, gameManager.backToMain, new Vector2(40, 60), new Vector2(-840, -2080));
        }
    }
}
