using UnityEngine;

namespace Player
{
    public static class CountMoneyScene
    {
        [Scene("CountMoney")]
        public static void Build()
        {
            Camera camera = Player.Build.Camera(new Vector3(0, 0, -2), Vector3.zero);
            CountMoneyCamera countMoneyCamera = camera.gameObject.AddComponent<CountMoneyCamera>();
            countMoneyCamera.sources = new[] { Player.Build.Sound(camera.gameObject), Player.Build.Sound(camera.gameObject) };
            countMoneyCamera.beginCount = Player.Build.Clip("beginCount");
            countMoneyCamera.fly = Player.Build.Clip("fly");

            Vector3 top = Vector3.zero;
            GameObject note = Player.Build.Box("TopMoney", null, top, new Vector3(0.8f, 1.6f, 0.01f));
            Animator animator = note.AddComponent<Animator>();
            // The script sets Count's time itself: the state stands still (speed 0 in the app's controller).
            Player.Build.Animation(animator, "Count", 1e6f, false);
            AnimationClip fly = Player.Build.Animation(animator, "Fly", 0.5f, false);
            fly.moves = true;
            fly.moveFrom = top;
            fly.moveTo = top + new Vector3(0, 2, -0.5f);
            note.AddComponent<TopMoney>();

            GameObject money = Engine.Prefab(Player.Build.Make("Money", null, Vector3.zero, typeof(MeshRenderer)));
            money.GetComponent<MeshRenderer>().material = Player.Build.Material("money");
            MoneyEditorMode editor = Player.Build.Make("MoneyEditorMode", null, top + new Vector3(0, 0, 0.01f)).AddComponent<MoneyEditorMode>();
            editor.moneyPrefab = money;
            editor.moneyCount = 20;
            editor.step = new Vector3(0, 0, 0.005f);
        }
    }
}
