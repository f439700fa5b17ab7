/*
 * Builds the spinning top scene: a ground box and a top with a spin sound. The top's edge ring and
 * center cap each hold that same Tuoluo.
 */
using UnityEngine;
using static Player.Build;

namespace Player
{
    public static class TuoluoScene
    {
        [Scene("Tuoluo")]
        public static void Build()
        {
            Camera(new Vector3(0, 10, 0), new Vector3(90, 0, 0));
            Box("Ground", null, new Vector3(0, -0.5f, 0), new Vector3(12, 1, 14), 6);
            GameObject top = Make("Tuoluo", null, new Vector3(0, 0.5f, 0));
            Tuoluo tuoluo = top.AddComponent<Tuoluo>();
            tuoluo.source = Sound(top, "spin", 4);
            // The center box sits 0.2 higher than the edge and is a quarter of its width, 0.6
            // against 2.4.
            Box("TuoluoEdge", top.transform, new Vector3(0, 0.5f, 0), new Vector3(2.4f, 0.2f, 2.4f)).AddComponent<TuoluoEdge>().tuoluo = tuoluo;
            Box("TuoluoCenter", top.transform, new Vector3(0, 0.7f, 0), new Vector3(0.6f, 0.2f, 0.6f)).AddComponent<TuoluoCenter>().tuoluo = tuoluo;
        }
    }
}
