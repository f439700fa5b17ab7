using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static Player.Build;

namespace Player
{
    public static class EntanceScene
    {
        [Scene("Entance")]
        public static void Build()
        {
            GameObject canvas = Ui("Canvas", null, default, default, typeof(BeginScene));
            BeginScene beginScene = canvas.GetComponent<BeginScene>();
            Ui("bg", canvas.transform, default, default, typeof(Image));
            // The order here gives the buttons mode0 to mode4 from top to bottom.
            UnityAction[] modes = { beginScene.mode0, beginScene.mode1, beginScene.mode2, beginScene.mode3, beginScene.mode4 };
            beginScene.btn_adv = new GameObject[modes.Length];
            for (int i = 0; i < modes.Length; i++)
            {
                // Bottom edges at 1800, 1500, 1200, 900 and 600 px.
                float y = 1800 - 300 * i;
                // Each button is 200 px tall with 240 px margins. The top offset uses
                // Screen.height as read when the scene is built.
                Transform button = Button("mode" + i, canvas.transform, modes[i], new Vector2(240, y), new Vector2(-240, y + 200 - Screen.height)).transform;
                // btn_adv[i] is the lock image on button i.
                beginScene.btn_adv[i] = Ui("lock", button, new Vector2(500, 100), default, typeof(Image));
            }
            Camera(new Vector3(0, 0, -10), Vector3.zero);
        }
    }
}
