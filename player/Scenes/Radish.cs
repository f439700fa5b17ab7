using UnityEngine;

namespace Player
{
    public static class RadishScene
    {
        const int Slices = 8;

        [Scene("Radish")]
        public static void Build()
        {
            GameObject rulerObject = Player.Build.Make("RadishRuler");
            RadishRuler ruler = rulerObject.AddComponent<RadishRuler>();
            ruler.radish = NewRadish().GetComponent<Radish>();
            ruler.radishPrefab = Engine.Prefab(NewRadish());

            GameObject knifeObject = Player.Build.Make("RadishKnife", null, new Vector3(0, 0.3f, 0), typeof(Animator));
            RadishKnife knife = knifeObject.AddComponent<RadishKnife>();
            knife.animator = knifeObject.GetComponent<Animator>();
            Player.Build.Animation(knife.animator, "Idle", 1, true);
            Player.Build.Animation(knife.animator, "KnifeSlice", 0.3f, false, (0.1f, "PlayCutSound"), (0.15f, "Slice"), (0.25f, "Move"));
            knife.cutSound = Player.Build.Sound(knifeObject, "cut");
            knife.positions = new GameObject[Slices];
            for (int i = 0; i < Slices; i++)
            {
                knife.positions[i] = Player.Build.Make("position" + i, rulerObject.transform, new Vector3(0, 0.3f, i * 0.1f));
            }

            Camera camera = Player.Build.Camera(new Vector3(0, 1.2f, -1.5f), new Vector3(30, 0, 0));
            camera.gameObject.AddComponent<RadishCamera>().knife = knifeObject.transform;
            GameObject canvas = Player.Build.Ui("Canvas", null);
            Player.Build.Ui("RadishTouchpannel", canvas.transform).AddComponent<RadishTouchpannel>().radishKnife = knife;
        }

        /// <summary>A radish of slices along z, cut from the slice at z 0.</summary>
        static GameObject NewRadish()
        {
            GameObject radishObject = Player.Build.Make("Radish");
            Radish radish = radishObject.AddComponent<Radish>();
            radish.radishSlice = new RadishSlice[Slices];
            for (int i = 0; i < Slices; i++)
            {
                GameObject slice = Player.Build.Make("RadishSlice" + i, radishObject.transform, new Vector3(0, 0.1f, i * 0.1f));
                Player.Build.Body(slice, true, false);
                radish.radishSlice[i] = slice.AddComponent<RadishSlice>();
            }
            return radishObject;
        }
    }
}
