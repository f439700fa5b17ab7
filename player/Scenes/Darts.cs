using UnityEngine;
using static Player.Build;

namespace Player
{
    public static class DartsScene
    {
        [Scene("Darts")]
        public static void Build()
        {
            Camera(new Vector3(0, 0, -5), Vector3.zero);
            // The wall's front face is at z = 0 (centre 0.05, thickness 0.1), on layer 6.
            GameObject wall = Box("Wall", null, new Vector3(0, 0, 0.05f), new Vector3(6, 10, 0.1f), 6);
            // The board is a child of the wall but placed in world space; its front face is at z =
            // -0.04 and it is tagged Finish.
            Box("Board", wall.transform, new Vector3(0, 1, -0.02f), new Vector3(1.2f, 1.2f, 0.04f), 6, "Finish");

            GameObject panelObject = Ui("DartsTouchPannel", Ui("GamePannel", Ui("Canvas", null).transform, default, default, typeof(GamePannel)).transform);
            DartsTouchPannel panel = panelObject.AddComponent<DartsTouchPannel>();
            panel.intervalTime = 0.2f;
            // Dart is called twice: one dart stays in the scene and the other becomes the prefab.
            panel.feibiao = Dart();
            panel.feibiaoPrefab = Engine.Prefab(Dart());
            panel.flySound = Sound(panelObject, "fly");
            panel.hitPlane = Sound(panelObject, "hit");
        }

        static GameObject Dart()
        {
            GameObject dart = Box("Dart", null, new Vector3(0, -1, -3), new Vector3(0.05f, 0.05f, 0.05f));
            dart.GetComponent<BoxCollider>().isTrigger = true;
            // Kinematic body with a trigger collider.
            Body(dart, true);
            dart.AddComponent<Darts>().clap = Sound(dart, "clap", 1);
            return dart;
        }
    }
}
