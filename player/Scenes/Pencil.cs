/*
 * Builds the pencil scene: a desk, a spawner given three pencil prefabs, a knife with idle and
 * slash animations and two sounds, and a touch pad on a canvas that holds the knife. The slash
 * clip fires events at its start, just before its end and at its end, and moves the knife from
 * where it was placed down to y -0.05. Each pencil prefab is a trigger box with two halves on
 * either side of x 0.
 */
using UnityEngine;
using static Player.Build;

namespace Player
{
    public static class PencilScene
    {
        [Scene("Pencil")]
        public static void Build()
        {
            Camera(new Vector3(0, 0.5f, -2), new Vector3(10, 0, 0));
            Box("desk", null, new Vector3(0, -0.1f, 0), new Vector3(3, 0.2f, 2));
            PencilSpawner spawner = Make("PencilSpawner", null, new Vector3(0, 0.02f, 0)).AddComponent<PencilSpawner>();
            // The three prefabs are built the same way and differ only in name.
            spawner.pencilPrefabs = new[] { Pencil("PencilRed"), Pencil("PencilBlue"), Pencil("PencilGreen") };

            GameObject knifeObject = Box("Knife", null, new Vector3(0, 0.7f, 0), new Vector3(0.02f, 0.05f, 0.4f));
            knifeObject.AddComponent<Animator>();
            Body(knifeObject, true, false);
            Knife knife = knifeObject.AddComponent<Knife>();
            knife.sliceStart = Sound(knifeObject, "sliceStart");
            knife.sliceDesk = Sound(knifeObject, "sliceDesk");
            knife.animator = knifeObject.GetComponent<Animator>();
            Animation(knife.animator, "Idle", 1, true);
            // In the 0.4-second clip, PlaySliceDeskSound sits at 0.39, just inside the end, ahead
            // of SlashEnd at 0.4.
            AnimationClip slash = Animation(knife.animator, "KnifeSlash", 0.4f, false, (0, "PlayStartSliceSound"), (0.39f, "PlaySliceDeskSound"), (0.4f, "SlashEnd"));
            slash.moves = true;
            // moveFrom is read after Box placed the knife, so it is (0, 0.7, 0). The slash travels
            // 0.75 down to (0, -0.05, 0), just below the desk top at y 0.
            slash.moveFrom = knifeObject.transform.position;
            slash.moveTo = new Vector3(0, -0.05f, 0);

            GameObject canvas = Ui("Canvas", null);
            Ui("SlashTouchPad", canvas.transform).AddComponent<SlashTouchPad>().knife = knife;
        }

        /// <summary>A pencil along x: its trigger, the two halves that come apart at x 0, the particle and the sound.</summary>
        static GameObject Pencil(string name)
        {
            // At 1.2 long along x, the pencil runs from x -0.6 to 0.6 and is 0.03 thick.
            GameObject pencilObject = Box(name, null, Vector3.zero, new Vector3(1.2f, 0.03f, 0.03f));
            Pencil pencil = pencilObject.AddComponent<Pencil>();
            // The BoxCollider found here becomes the trigger. GetComponent returns null if none is
            // on the object, and the next line would then throw.
            pencil.trigger = pencilObject.GetComponent<BoxCollider>();
            pencil.trigger.isTrigger = true;
            Sound(pencilObject, "pencil");
            pencil.particle = Inactive(Make("particle", pencilObject.transform));
            // The two children sit at x 0.3 and -0.3, centred on each half of the pencil's length.
            pencil.r1 = Body(Make("r1", pencilObject.transform, new Vector3(0.3f, 0, 0)), true);
            pencil.r2 = Body(Make("r2", pencilObject.transform, new Vector3(-0.3f, 0, 0)), true);
            pencil.m1 = Half(pencil.r1.gameObject);
            pencil.m2 = Half(pencil.r2.gameObject);
            return Engine.Prefab(pencilObject);
        }

        /// <summary>
        /// Each half gets a 0.58 by 0.02 by 0.02 collider that starts disabled. Centred at ±0.3,
        /// the halves span 0.01 to 0.59 and -0.59 to -0.01, which leaves a 0.02 gap at x 0 inside
        /// the pencil's ±0.6.
        /// </summary>
        static MeshCollider Half(GameObject half)
        {
            MeshCollider collider = half.AddComponent<MeshCollider>();
            collider.size = new Vector3(0.58f, 0.02f, 0.02f);
            collider.enabled = false;
            return collider;
        }
    }
}
