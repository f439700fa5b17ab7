using UnityEngine;
using static Player.Build;

namespace Player
{
    public static class GearScene
    {
        [Scene("Gear")]
        public static void Build()
        {
            Camera(new Vector3(0, 8, 0), new Vector3(90, 0, 0));
            GameObject dial = Box("Handler", null, Vector3.zero, new Vector3(3, 0.2f, 3));
            Handler handler = dial.AddComponent<Handler>();
            // Three click sources of 0.1 s each.
            handler.audioSource = new[] { Sound(dial, "click", 0.1f), Sound(dial, "click", 0.1f), Sound(dial, "click", 0.1f) };
            handler.timeLimite = 0.1f;
            // Steps of 15, 30 and 45, with directions alternating -1, 1, -1.
            handler.gears = new[] { Gear("gear1", new Vector3(-1.5f, 0, 3), 15, -1), Gear("gear2", new Vector3(1.5f, 0, 3.5f), 30, 1), Gear("gear3", new Vector3(0, 0, -3.5f), 45, -1) };
        }

        static Gear Gear(string name, Vector3 position, float step, int rotateDirection)
        {
            Gear gear = Make(name, null, position).AddComponent<Gear>();
            gear.step = step;
            gear.rotateDirection = rotateDirection;
            return gear;
        }
    }
}
