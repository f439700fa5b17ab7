using System.Collections.Generic;
using UnityEngine;

namespace Player
{
    public static class HammerScene
    {
        [Scene("Hammer")]
        public static void Build()
        {
            Player.Build.Camera(new Vector3(0, 5, 0), new Vector3(90, 0, 0));
            GameObject board = Player.Build.Box("board", null, new Vector3(0, -0.1f, 0), new Vector3(2.5f, 0.2f, 2.5f), 6);
            DingziSpawner spawner = Player.Build.Make("DingziSpawner", null, new Vector3(0, 0.5f, 0)).AddComponent<DingziSpawner>();
            spawner.boxCollider = board.GetComponent<BoxCollider>();
            spawner.dingziPrefab = Nail();

            GameObject hammerObject = Player.Build.Make("Hammer", null, new Vector3(0, 0.5f, -2.5f), typeof(Animator));
            Player.Build.Body(hammerObject, true, false);
            Player.Build.Sound(hammerObject);
            Hammer hammer = hammerObject.AddComponent<Hammer>();
            hammer.animator = hammerObject.GetComponent<Animator>();
            GameObject head = Player.Build.Box("head", hammerObject.transform, new Vector3(0, 0.1f, -1.568f), new Vector3(0.2f, 0.2f, 0.2f), 0, "Player");
            hammer.boxCollider = head.GetComponent<BoxCollider>();
            hammer.particleTransform = head.transform;
            hammer.clips = Player.Build.Clips("wall", 3);
            hammer.dingziParticlePrefab = Engine.Prefab(Player.Build.Make("dingziParticle"));
            hammer.wallParticlePrefab = Engine.Prefab(Player.Build.Make("wallParticle"));

            HammerSceneRuler ruler = Player.Build.Make("HammerSceneRuler").AddComponent<HammerSceneRuler>();
            ruler.hammer = hammer;
            ruler.dingziSpawner = spawner;
            ruler.dingzi = new List<Dingzi>();
            ruler.wall = Player.Build.Make("wall", null, new Vector3(4, 0.5f, 0));
            GameObject canvas = Player.Build.Ui("Canvas", null);
            ruler.hammerTouchPannel = Player.Build.Ui("HammerTouchPannel", canvas.transform).AddComponent<HammerTouchPannel>();
            ruler.hammerTouchPannel.hammer = hammer;
            GameObject panel = Player.Build.Ui("GamePannel", canvas.transform);
            panel.AddComponent<GamePannel>();
            ruler.text = Player.Build.Label("count", panel.transform, "0", new Vector2(40, 1900), new Vector2(-800, 0));
        }

        /// <summary>The nail prefab: the nail's trigger at the board's top, the nail that sinks and the red mark it leaves.</summary>
        static GameObject Nail()
        {
            GameObject nail = Player.Build.Box("Dingzi", null, Vector3.zero, new Vector3(0.1f, 0.2f, 0.1f), 0, "Ball");
            BoxCollider collider = nail.GetComponent<BoxCollider>();
            collider.center = new Vector3(0, 0.1f, 0);
            collider.isTrigger = true;
            Player.Build.Sound(nail, "dingzi");
            Dingzi dingzi = nail.AddComponent<Dingzi>();
            dingzi.boxCollider = collider;
            dingzi.dingzi = Player.Build.Make("dingzi", nail.transform, new Vector3(0, 0.1f, 0));
            dingzi.red = Player.Build.Inactive(Player.Build.Make("red", nail.transform));
            return Engine.Prefab(nail);
        }
    }
}
