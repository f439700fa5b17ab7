using UnityEngine;
using static Player.Build;

namespace Player
{
    public static class EntryScene
    {
        [Scene("Entry")]
        public static void Build()
        {
            // The scene is only the Entry object and a camera.
            Make("Entry", null, Vector3.zero, typeof(Entry));
            Camera(new Vector3(0, 0, -10), Vector3.zero);
        }
    }
}
