using UnityEngine;

namespace Player
{
    public static class DuanluqiScene
    {
        [Scene("Duanluqi")]
        public static void Build()
        {
            Player.Build.Camera(new Vector3(0, 0, -4), Vector3.zero);
            Material day = Player.Build.Material("day");
            MeshRenderer[] meshes = new MeshRenderer[3];
            for (int i = 0; i < meshes.Length; i++)
            {
                meshes[i] = Player.Build.Make("room" + i, null, new Vector3(i - 1, 0, 3), typeof(MeshRenderer)).GetComponent<MeshRenderer>();
                meshes[i].material = day;
            }
            MeshRenderer candle = Player.Build.Make("candle", null, new Vector3(1, -1.5f, 1), typeof(MeshRenderer)).GetComponent<MeshRenderer>();
            Material dayCandle = Player.Build.Material("dayCandle");
            candle.material = dayCandle;

            GameObject box = Player.Build.Box("DuanluqiSwitch", null, Vector3.zero, new Vector3(1, 1.5f, 0.3f));
            DuanluqiSwitch breaker = box.AddComponent<DuanluqiSwitch>();
            breaker.switchAnimator = Player.Build.Make("switch", box.transform, new Vector3(0, 0, -0.2f), typeof(Animator)).GetComponent<Animator>();
            // The breaker starts up: the app's controller has isOn set.
            breaker.switchAnimator.SetBool("isOn", true);
            breaker.pointLight = Player.Build.Inactive(Player.Build.Make("pointLight", null, new Vector3(1, -1, 0.5f)));
            breaker.meshes = meshes;
            breaker.candleMesh = candle;
            breaker.lightMat = day;
            breaker.lightMatCandle = dayCandle;
            breaker.nightMat = Player.Build.Material("night");
            breaker.nightMatCandle = Player.Build.Material("nightCandle");
            breaker.source = Player.Build.Sound(box);
            breaker.on = Player.Build.Clip("on");
            breaker.off = Player.Build.Clip("off");
        }
    }
}
