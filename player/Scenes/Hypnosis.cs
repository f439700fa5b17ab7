using UnityEngine;

namespace Player
{
    public static class HypnosisScene
    {
        [Scene("Hypnosis")]
        public static void Build()
        {
            Player.Build.Camera(new Vector3(0, 0, -10), Vector3.zero, true, 11.7f);
            GameObject spiral = Player.Build.Make("Hypnosis", null, Vector3.zero, typeof(Animator), typeof(AudioSource));
            Animator animator = spiral.GetComponent<Animator>();
            Player.Build.Animation(animator, "Spiral", 2, true, (0.5f, "PlaySound1"), (1.5f, "PlaySound2"));
            Hypnosis hypnosis = spiral.AddComponent<Hypnosis>();
            hypnosis.source = spiral.GetComponent<AudioSource>();
            hypnosis.clips = Player.Build.Clips("hypnosis", 2, 0.5f);
            Player.Build.Box("HypnosisTouch", null, new Vector3(0, 0, 1), new Vector3(10.8f, 23.4f, 1)).AddComponent<HypnosisTouch>().animator = animator;
        }
    }
}
