using System.Collections.Generic;
using UnityEngine;
using B = Player.Build;

namespace Player
{
    public static class HammerScene
    {
        [Scene("Hammer")]
        public static void Build()
        {
            B.Camera(new Vector3(0, 5, 0), new Vector3(90, 0, 0));
            GameObject board = B.Box("board", null, new Vector3(0, -0.1f, 0), new Vector3(2.5f, 0.2f, 2.5f), 6);
            DingziSpawner spawner = B.Make("DingziSpawner", null, new Vector3(0, 0.5f, 0)).AddComponent<DingziSpawner>();
            spawner.boxCollider = board.GetComponent<BoxCollider>();
            spawner.dingziPrefab = Nail();

            GameObject hammerObject = B.Make("Hammer", null, new Vector3(0, 0.5f, -2.5f), typeof(Animator));
            B.Body(hammerObject, true, false);
            B.Sound(hammerObject);
            Hammer hammer = hammerObject.AddComponent<Hammer>();
            hammer.animator = hammerObject.GetComponent<Animator>();
            GameObject head = B.Box("head", hammerObject.transform, new Vector3(0, 0.1f, -1.568f), new Vector3(0.2f, 0.2f, 0.2f), 0, "Player");
            hammer.boxCollider = head.GetComponent<BoxCollider>();
            hammer.particleTransform = head.transform;
            hammer.clips = B.Clips("wall", 3);
            hammer.dingziParticlePrefab = Engine.Prefab(B.Make("dingziParticle"));
            hammer.wallParticlePrefab = Engine.Prefab(B.Make("wallParticle"));

            HammerSceneRuler ruler = B.Make("HammerSceneRuler").AddComponent<HammerSceneRuler>();
            ruler.hammer = hammer;
            ruler.dingziSpawner = spawner;
            ruler.dingzi = new List<Dingzi>();
            ruler.wall = B.Make("wall", null, new Vector3(4, 0.5f, 0));
            GameObject canvas = B.Ui("Canvas", null);
            ruler.hammerTouchPannel = B.Ui("HammerTouchPannel", canvas.transform).AddComponent<HammerTouchPannel>();
            ruler.hammerTouchPannel.hammer = hammer;
            GameObject panel = B.Ui("GamePannel", canvas.transform);
            panel.AddComponent<GamePannel>();
            ruler.text = B.Label("count", panel.transform, "0", new Vector2(40, 1900), new Vector2(-800, 0));
        }

        /// <summary>The nail prefab: the nail's trigger at the board's top, the nail that sinks and the red mark it leaves.</summary>
        static GameObject Nail()
        {
            GameObject nail = B.Box("Dingzi", null, Vector3.zero, new Vector3(0.1f, 0.2f, 0.1f), 0, "Ball");
            BoxCollider collider = nail.GetComponent<BoxCollider>();
            collider.center = new Vector3(0, 0.1f, 0);
            collider.isTrigger = true;
            B.Sound(nail, "dingzi");
            Dingzi dingzi = nail.AddComponent<Dingzi>();
            dingzi.boxCollider = collider;
            dingzi.dingzi = B.Make("dingzi", nail.transform, new Vector3(0, 0.1f, 0));
            dingzi.red = B.Inactive(B.Make("red", nail.transform));
            return Engine.Prefab(nail);
        }
    }
}
