/*
 * Builds the hypnosis scene. One object carries the spiral's Animator, an AudioSource and a
 * Hypnosis component, and that Hypnosis gets the source and two clips. A box placed behind it at z
 * 1 is handed the same Animator through HypnosisTouch.
 */
using UnityEngine;
using static Player.Build;

namespace Player
{
    public static class HypnosisScene
    {
        [Scene("Hypnosis")]
        public static void Build()
        {
            Camera(new Vector3(0, 0, -10), Vector3.zero, true, 11.7f);
            GameObject spiral = Make("Hypnosis", null, Vector3.zero, typeof(Animator), typeof(AudioSource));
            Animator animator = spiral.GetComponent<Animator>();
            // The looping 2-second Spiral clip fires events at 0.5 and 1.5 that name PlaySound1
            // and PlaySound2. Renaming either the event names or the methods they call breaks the
            // link.
            Animation(animator, "Spiral", 2, true, (0.5f, "PlaySound1"), (1.5f, "PlaySound2"));
            Hypnosis hypnosis = spiral.AddComponent<Hypnosis>();
            hypnosis.source = spiral.GetComponent<AudioSource>();
            hypnosis.clips = Clips("hypnosis", 2, 0.5f);
            Box("HypnosisTouch", null, new Vector3(0, 0, 1), new Vector3(10.8f, 23.4f, 1)).AddComponent<HypnosisTouch>().animator = animator;
        }
    }
}
