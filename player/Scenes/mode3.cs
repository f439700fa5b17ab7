using UnityEngine;
using UnityEngine.UI;
using static Player.Build;

namespace Player
{
    public static class mode3Scene
    {
        [Scene("mode3")]
        public static void Build()
        {
            Camera(Vector3.zero, Vector3.zero).gameObject.AddComponent<cameraControl>();
            GameManager4 gameManager = Make("GameManager4").AddComponent<GameManager4>();
            gameManager.moveParticle = Engine.Prefab(Make("trail"));
            gameManager.endParticle = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                gameManager.endParticle[i] = Engine.Prefab(Make("burst" + i));
            }

            GameObject canvas = Ui("Canvas", null);
            ARcamera arCamera = Ui("ARcamera", canvas.transform, default, default, typeof(RawImage), typeof(ARcamera)).GetComponent<ARcamera>();
            arCamera.rawImage = arCamera.GetComponent<RawImage>();
            Button("back", canvas.transform, gameManager.backToMain, new Vector2(40, 60), new Vector2(-840, -2080));
            Button("quitAR", canvas.transform, arCamera.quitAR, new Vector2(840, 60), new Vector2(-40, -2080));
        }
    }
}
