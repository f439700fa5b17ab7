using UnityEngine;

namespace Player
{
    public static class EntryScene
    {
        [Scene("Entry")]
        public static void Build()
        {
            Player.Build.Make("Entry", null, Vector3.zero, typeof(Entry));
            Player.Build.Camera(new Vector3(0, 0, -10), Vector3.zero);
        }
    }
}
