using UnityEngine;
using B = Player.Build;

namespace Player
{
    public static class HypnosisScene
    {
        [Scene("Hypnosis")]
        public static void Build()
        {
            B.Camera(new Vector3(0, 0, -10), Vector3.zero, true, 11.7f);
            GameObject spiral = B.Make("Hypnosis", null, Vector3.zero, typeof(Animator), typeof(AudioSource));
            Animator animator = spiral.GetComponent<Animator>();
            B.Animation(animator, "Spiral", 2, true, (0.5f, "PlaySound1"), (1.5f, "PlaySound2"));
            Hypnosis hypnosis = spiral.AddComponent<Hypnosis>();
            hypnosis.source = spiral.GetComponent<AudioSource>();
            hypnosis.clips = B.Clips("hypnosis", 2, 0.5f);
            B.Box("HypnosisTouch", null, new Vector3(0, 0, 1), new Vector3(10.8f, 23.4f, 1)).AddComponent<HypnosisTouch>().animator = animator;
        }
    }
}
