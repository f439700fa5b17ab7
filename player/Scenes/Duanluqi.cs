using UnityEngine;
using static Player.Build;

namespace Player
{
    public static class DuanluqiScene
    {
        [Scene("Duanluqi")]
        public static void Build()
        {
            Camera(new Vector3(0, 0, -4), Vector3.zero);
            Material day = Material("day");
            MeshRenderer[] meshes = new MeshRenderer[3];
            for (int i = 0; i < meshes.Length; i++)
            {
                // The three rooms, at x = -1, 0 and 1, all share the one day material.
                meshes[i] = Make("room" + i, null, new Vector3(i - 1, 0, 3), typeof(MeshRenderer)).GetComponent<MeshRenderer>();
                meshes[i].material = day;
            }
            MeshRenderer candle = Make("candle", null, new Vector3(1, -1.5f, 1), typeof(MeshRenderer)).GetComponent<MeshRenderer>();
            Material dayCandle = Material("dayCandle");
            candle.material = dayCandle;

            GameObject box = Box("DuanluqiSwitch", null, Vector3.zero, new Vector3(1, 1.5f, 0.3f));
            DuanluqiSwitch breaker = box.AddComponent<DuanluqiSwitch>();
            breaker.switchAnimator = Make("switch", box.transform, new Vector3(0, 0, -0.2f), typeof(Animator)).GetComponent<Animator>();
            // The breaker starts up: the app's controller has isOn set.
            breaker.switchAnimator.SetBool("isOn", true);
            // The point light starts inactive.
            breaker.pointLight = Inactive(Make("pointLight", null, new Vector3(1, -1, 0.5f)));
            breaker.meshes = meshes;
            breaker.candleMesh = candle;
            // These are the same Material objects the renderers start with, not copies.
            breaker.lightMat = day;
            breaker.lightMatCandle = dayCandle;
            breaker.nightMat = Material("night");
            breaker.nightMatCandle = Material("nightCandle");
            breaker.source = Sound(box);
            breaker.on = Clip("on");
            breaker.off = Clip("off");
        }
    }
}
