using System.Collections.Generic;
using UnityEngine;
using static Player.Build;

namespace Player
{
    public static class HammerScene
    {
        [Scene("Hammer")]
        public static void Build()
        {
            Camera(new Vector3(0, 5, 0), new Vector3(90, 0, 0));
            // The board's top face is at y = 0, on layer 6; the spawner takes its collider.
            GameObject board = Box("board", null, new Vector3(0, -0.1f, 0), new Vector3(2.5f, 0.2f, 2.5f), 6);
            DingziSpawner spawner = Make("DingziSpawner", null, new Vector3(0, 0.5f, 0)).AddComponent<DingziSpawner>();
            spawner.boxCollider = board.GetComponent<BoxCollider>();
            spawner.dingziPrefab = Nail();

            GameObject hammerObject = Make("Hammer", null, new Vector3(0, 0.5f, -2.5f), typeof(Animator));
            // Kinematic body without gravity.
            Body(hammerObject, true, false);
            // The source is added without a clip, and no reference to it is kept.
            Sound(hammerObject);
            Hammer hammer = hammerObject.AddComponent<Hammer>();
            hammer.animator = hammerObject.GetComponent<Animator>();
            // Placed in world space at z -1.568 while the hammer is at z -2.5. The head is tagged
            // Player.
            GameObject head = Box("head", hammerObject.transform, new Vector3(0, 0.1f, -1.568f), new Vector3(0.2f, 0.2f, 0.2f), 0, "Player");
            hammer.boxCollider = head.GetComponent<BoxCollider>();
            hammer.particleTransform = head.transform;
            hammer.clips = Clips("wall", 3);
            hammer.dingziParticlePrefab = Engine.Prefab(Make("dingziParticle"));
            hammer.wallParticlePrefab = Engine.Prefab(Make("wallParticle"));

            HammerSceneRuler ruler = Make("HammerSceneRuler").AddComponent<HammerSceneRuler>();
            ruler.hammer = hammer;
            ruler.dingziSpawner = spawner;
            ruler.dingzi = new List<Dingzi>();
            ruler.wall = Make("wall", null, new Vector3(4, 0.5f, 0));
            GameObject canvas = Ui("Canvas", null);
            ruler.hammerTouchPannel = Ui("HammerTouchPannel", canvas.transform).AddComponent<HammerTouchPannel>();
            ruler.hammerTouchPannel.hammer = hammer;
            GameObject panel = Ui("GamePannel", canvas.transform);
            panel.AddComponent<GamePannel>();
            // The counter starts at "0".
            ruler.text = Label("count", panel.transform, "0", new Vector2(40, 1900), new Vector2(-800, 0));
        }

        /// <summary>The nail prefab: the nail's trigger at the board's top, the nail that sinks and the red mark it leaves.</summary>
        static GameObject Nail()
        {
            GameObject nail = Box("Dingzi", null, Vector3.zero, new Vector3(0.1f, 0.2f, 0.1f), 0, "Ball");
            BoxCollider collider = nail.GetComponent<BoxCollider>();
            // The centre is 0.1 up, so the trigger spans y 0 to 0.2 above the nail's origin.
            collider.center = new Vector3(0, 0.1f, 0);
            collider.isTrigger = true;
            Sound(nail, "dingzi");
            Dingzi dingzi = nail.AddComponent<Dingzi>();
            dingzi.boxCollider = collider;
            dingzi.dingzi = Make("dingzi", nail.transform, new Vector3(0, 0.1f, 0));
            // The red mark starts hidden.
            dingzi.red = Inactive(Make("red", nail.transform));
            return Engine.Prefab(nail);
        }
    }
}
