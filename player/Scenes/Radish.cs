/*
 * Builds the radish scene: a ruler with one live radish and a radish prefab, a knife with idle and
 * slice animations and eight position markers, a camera that holds the knife's transform, and a
 * touch panel that holds the knife. The radish slices and the knife markers both count to Slices
 * and sit at the same z of i * 0.1, so marker i lines up with slice i.
 */
using UnityEngine;
using static Player.Build;

namespace Player
{
    public static class RadishScene
    {
        /// <summary>
        /// One count sets both the radish's slice array and the knife's position array, so the two
        /// always have the same length.
        /// </summary>
        const int Slices = 8;

        [Scene("Radish")]
        public static void Build()
        {
            GameObject rulerObject = Make("RadishRuler");
            RadishRuler ruler = rulerObject.AddComponent<RadishRuler>();
            ruler.radish = NewRadish().GetComponent<Radish>();
            // NewRadish is called twice, once for the radish already in the scene and once for the
            // prefab, so the two share no objects.
            ruler.radishPrefab = Engine.Prefab(NewRadish());

            GameObject knifeObject = Make("RadishKnife", null, new Vector3(0, 0.3f, 0), typeof(Animator));
            RadishKnife knife = knifeObject.AddComponent<RadishKnife>();
            knife.animator = knifeObject.GetComponent<Animator>();
            Animation(knife.animator, "Idle", 1, true);
            // Within the 0.3-second clip, PlayCutSound fires at 0.1, Slice at 0.15 and Move at
            // 0.25. The sound comes first and the move comes last.
            Animation(knife.animator, "KnifeSlice", 0.3f, false, (0.1f, "PlayCutSound"), (0.15f, "Slice"), (0.25f, "Move"));
            knife.cutSound = Sound(knifeObject, "cut");
            knife.positions = new GameObject[Slices];
            for (int i = 0; i < Slices; i++)
            {
                // The markers are children of the ruler at y 0.3, which is 0.2 above the slices.
                // Marker 7, for example, is at z 0.7 over slice 7.
                knife.positions[i] = Make("position" + i, rulerObject.transform, new Vector3(0, 0.3f, i * 0.1f));
            }

            // Camera returns the component, so the RadishCamera goes on that camera's object.
            Camera camera = Camera(new Vector3(0, 1.2f, -1.5f), new Vector3(30, 0, 0));
            camera.gameObject.AddComponent<RadishCamera>().knife = knifeObject.transform;
            GameObject canvas = Ui("Canvas", null);
            Ui("RadishTouchpannel", canvas.transform).AddComponent<RadishTouchpannel>().radishKnife = knife;
        }

        /// <summary>A radish of slices along z, cut from the slice at z 0.</summary>
        static GameObject NewRadish()
        {
            GameObject radishObject = Make("Radish");
            Radish radish = radishObject.AddComponent<Radish>();
            radish.radishSlice = new RadishSlice[Slices];
            for (int i = 0; i < Slices; i++)
            {
                GameObject slice = Make("RadishSlice" + i, radishObject.transform, new Vector3(0, 0.1f, i * 0.1f));
                Body(slice, true, false);
                radish.radishSlice[i] = slice.AddComponent<RadishSlice>();
            }
            return radishObject;
        }
    }
}
