using UnityEngine;
using static Player.Build;

namespace Player
{
    public static class CountMoneyScene
    {
        [Scene("CountMoney")]
        public static void Build()
        {
            Camera camera = Camera(new Vector3(0, 0, -2), Vector3.zero);
            CountMoneyCamera countMoneyCamera = camera.gameObject.AddComponent<CountMoneyCamera>();
            // Two separate sources, each with no clip of its own.
            countMoneyCamera.sources = new[] { Sound(camera.gameObject), Sound(camera.gameObject) };
            countMoneyCamera.beginCount = Clip("beginCount");
            countMoneyCamera.fly = Clip("fly");

            Vector3 top = Vector3.zero;
            GameObject note = Box("TopMoney", null, top, new Vector3(0.8f, 1.6f, 0.01f));
            Animator animator = note.AddComponent<Animator>();
            // The script sets Count's time itself: the state stands still (speed 0 in the app's controller).
            Animation(animator, "Count", 1e6f, false);
            // Fly carries the note from top to 2 up and 0.5 nearer the camera (z -0.5) over 0.5 s.
            AnimationClip fly = Animation(animator, "Fly", 0.5f, false);
            fly.moves = true;
            fly.moveFrom = top;
            fly.moveTo = top + new Vector3(0, 2, -0.5f);
            note.AddComponent<TopMoney>();

            GameObject money = Engine.Prefab(Make("Money", null, Vector3.zero, typeof(MeshRenderer)));
            money.GetComponent<MeshRenderer>().material = Material("money");
            // The editor sits 0.01 behind the top note. It holds 20 notes and a step of 0.005 in
            // z.
            MoneyEditorMode editor = Make("MoneyEditorMode", null, top + new Vector3(0, 0, 0.01f)).AddComponent<MoneyEditorMode>();
            editor.moneyPrefab = money;
            editor.moneyCount = 20;
            editor.step = new Vector3(0, 0, 0.005f);
        }
    }
}
