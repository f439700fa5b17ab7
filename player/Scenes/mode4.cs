using UnityEngine;
using UnityEngine.UI;
using static Player.Build;

namespace Player
{
    public static class mode4Scene
    {
        [Scene("mode4")]
        public static void Build()
        {
            Camera(Vector3.zero, Vector3.zero).gameObject.AddComponent<TuoLuoYi>();
            GameManagerM4 gameManager = Make("GameManagerM4").AddComponent<GameManagerM4>();
            gameManager.moveParticle = Engine.Prefab(Make("trail"));
            gameManager.endParticle = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                gameManager.endParticle[i] = Engine.Prefab(Make("burst" + i));
            }

            GameObject canvas = Ui("Canvas", null);
            Ui("Webcam", canvas.transform, default, default, typeof(RawImage), typeof(AspectRatioFitter), typeof(Webcam_Test));
            Button("back", canvas.transform, gameManager.backToMain, new Vector2(40, 60), new Vector2(-840, -2080));
        }
    }
}
