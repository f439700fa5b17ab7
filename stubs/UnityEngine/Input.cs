// Stand-in for Unity's Input (touches, the first finger as the mouse, keys, accelerometer, gyro),
// driven by Phone: the player's and the tests' fingers and sensors.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    /// <summary>
    /// Input holds each frame's touches, built in Process from the fingers that Phone records.
    /// Process also turns the first touch into mouse messages, passes each touch to EventSystem and
    /// runs the actions queued by Phone.Press. EndFrame drops lifted fingers and clears began, and
    /// Reset empties all of this state.
    /// </summary>
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled,
    }

    public enum KeyCode
    {
        None = 0,
        Alpha1 = 49,
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public class Gyroscope
    {
        public bool enabled;
        public float updateInterval;
        public Quaternion attitude = Quaternion.identity;
    }

    public static class Input
    {
        static Touch[] current = new Touch[0];
        static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static GameObject mouseTarget;
        static Vector3 lastMouse;
        public static Vector3 acceleration { get; internal set; }
        public static Gyroscope gyro { get; private set; } = new Gyroscope();
        public static Touch[] touches => current.ToArray();
        public static int touchCount => current.Length;
        public static Touch GetTouch(int index) => current[index];
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        public static Vector3 mousePosition => current.Length > 0 ? current[0].position : lastMouse;

        internal static void Reset()
        {
            current = new Touch[0];
            keys.Clear();
            mouseTarget = null;
            acceleration = Vector3.zero;
            gyro = new Gyroscope();
            Phone.fingers.Clear();
            Phone.pending.Clear();
            Phone.keys.Clear();
            EventSystem.pointers.Clear();
        }

        /// <summary>The input step of a frame: this frame's touches, then mouse and pointer events.</summary>
        internal static void Process()
        {
            List<Touch> list = new List<Touch>();
            foreach (Phone.Finger finger in Phone.fingers.Values.OrderBy(f => f.id))
            {
                // A phase comes only from began, lifted or a position change, so a touch is never
                // Canceled here, unlike Unity, where the system can cancel a touch.
                TouchPhase phase = finger.began ? TouchPhase.Began : finger.lifted ? TouchPhase.Ended : finger.position != finger.last ? TouchPhase.Moved : TouchPhase.Stationary;
                list.Add(new Touch { fingerId = finger.id, position = finger.position, deltaPosition = finger.began ? Vector2.zero : finger.position - finger.last, phase = phase });
            }
            current = list.ToArray();
            keys = new HashSet<KeyCode>(Phone.keys);
            Phone.keys.Clear();
            if (current.Length > 0)
            {
                Touch mouse = current[0];
                lastMouse = mouse.position;
                if (mouse.phase == TouchPhase.Began)
                {
                    mouseTarget = Physics.MouseHit(mouse.position);
                    Engine.SendTo(mouseTarget, "OnMouseDown");
                }
                else if (mouse.phase == TouchPhase.Ended)
                {
                    Engine.SendTo(mouseTarget, "OnMouseUp");
                    mouseTarget = null;
                }
                else
                {
                    Engine.SendTo(mouseTarget, "OnMouseDrag");
                }
            }
            foreach (Touch touch in current)
            {
                EventSystem.Process(touch);
            }
            List<Action> actions = Phone.pending.ToList();
            Phone.pending.Clear();
            actions.ForEach(Engine.Call);
        }

        internal static void EndFrame()
        {
            foreach (Phone.Finger finger in Phone.fingers.Values.ToList())
            {
                if (finger.lifted)
                {
                    Phone.fingers.Remove(finger.id);
                }
                finger.began = false;
                finger.last = finger.position;
            }
        }
    }

    /// <summary>The phone's touchscreen and sensors, as the player's commands and the tests use them. Not a Unity type.</summary>
    public static class Phone
    {
        internal class Finger
        {
            public int id;
            public Vector2 position;
            public Vector2 last;
            public bool began;
            public bool lifted;
        }

        internal static readonly Dictionary<int, Finger> fingers = new Dictionary<int, Finger>();
        internal static readonly List<KeyCode> keys = new List<KeyCode>();
        internal static readonly List<Action> pending = new List<Action>();

        public static void Down(float x, float y, int finger = 0)
        {
            fingers[finger] = new Finger { id = finger, position = new Vector2(x, y), last = new Vector2(x, y), began = true };
        }

        public static void Move(float x, float y, int finger = 0)
        {
            if (fingers.TryGetValue(finger, out Finger f))
            {
                f.position = new Vector2(x, y);
            }
        }

        public static void Up(int finger = 0)
        {
            if (fingers.TryGetValue(finger, out Finger f))
            {
                f.lifted = true;
            }
        }

        public static void Key(KeyCode key) => keys.Add(key);
        public static void Tilt(Vector3 acceleration) => Input.acceleration = acceleration;
        public static void Gyro(Vector3 euler) => Input.gyro.attitude = Quaternion.Euler(euler);

        /// <summary>Runs an action in the input step of the next frame, as a press of the UI would.</summary>
        public static void Press(Action action) => pending.Add(action);
    }
}
