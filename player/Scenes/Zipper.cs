/*
 * Builds the zipper scene: a backdrop, a ZipperSceneRuler with two sounds, one zipper in the scene
 * plus a zipper prefab, and a count label starting at "0". Each zipper has an animator with Idle,
 * Slash and Fly states, two cloth renderers and three materials. Its handle has its own animator,
 * start and end markers and a center point.
 */
using UnityEngine;
using static Player.Build;

namespace Player
{
    public static class ZipperScene
    {
        [Scene("Zipper")]
        public static void Build()
        {
            Camera(new Vector3(0, 0, -10), Vector3.zero, true, 1);
            Box("Backdrop", null, new Vector3(0, 0, 0.1f), new Vector3(2, 3, 0.1f));
            GameObject rulerObject = Make("ZipperSceneRuler");
            ZipperSceneRuler ruler = rulerObject.AddComponent<ZipperSceneRuler>();
            ruler.zip = Sound(rulerObject, "zip");
            ruler.zipper = Sound(rulerObject, "zipper");
            // MakeZipper runs twice. The first zipper stays in the scene without being stored, and
            // the second becomes the prefab.
            MakeZipper();
            ruler.zipperPrefab = Engine.Prefab(MakeZipper());
            GameObject canvas = Ui("Canvas", null);
            GameObject panel = Ui("GamePannel", canvas.transform, default, default, typeof(GamePannel));
            // The label starts at "0". An Animator is added to it, but no clips are built for it
            // here.
            ruler.text = Label("count", panel.transform, "0", new Vector2(440, 1900), new Vector2(-440, -240));
            ruler.text.gameObject.AddComponent<Animator>();
        }

        /// <summary>The zipper: its track runs from y 0.6 down to -0.6, the handle at the top.</summary>
        static GameObject MakeZipper()
        {
            GameObject zipperObject = Make("Zipper", null, Vector3.zero, typeof(Animator));
            Animator animator = zipperObject.GetComponent<Animator>();
            // Zipper and ZipperController scrub their poses with Play(state, 0, t): the states hold.
            animator.speed = 0;
            Animation(animator, "Idle", 1, true);
            Animation(animator, "Slash", 1, false);
            Animation(animator, "Fly", 1, false);
            Zipper zipper = zipperObject.AddComponent<Zipper>();
            // cloth holds left, then right, and each gets a fresh SkinnedMeshRenderer.
            zipper.cloth = new[] { Make("clothLeft", zipperObject.transform).AddComponent<SkinnedMeshRenderer>(), Make("clothRight", zipperObject.transform).AddComponent<SkinnedMeshRenderer>() };
            zipper.mats = new[] { Material("cloth1"), Material("cloth2"), Material("cloth3") };

            GameObject handle = Box("ZipperController", zipperObject.transform, new Vector3(0, 0.6f, 0), new Vector3(0.12f, 0.16f, 0.05f));
            Animator handleAnimator = handle.AddComponent<Animator>();
            // As with the zipper's animator, speed 0 keeps Idle and Rotate from advancing on their
            // own.
            handleAnimator.speed = 0;
            Animation(handleAnimator, "Idle", 1, true);
            Animation(handleAnimator, "Rotate", 1, true);
            ZipperController controller = handle.AddComponent<ZipperController>();
            // The start and end markers at y 0.6 and -0.6 give a 1.2-long track. The start marker
            // matches the handle's own y of 0.6.
            controller.startPosition = Make("startPosition", zipperObject.transform, new Vector3(0, 0.6f, 0));
            controller.endPosition = Make("endPosition", zipperObject.transform, new Vector3(0, -0.6f, 0));
            // The center is a child of the handle, so it follows the handle as it moves.
            controller.zipperControllerCenter = Make("zipperControllerCenter", handle.transform, new Vector3(0, 0.66f, 0));
            controller.zipper = zipper;
            return zipperObject;
        }
    }
}
