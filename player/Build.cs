using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Player
{
    /// <summary>What the scene builders share: objects, colliders, cameras, sounds, clips and UI, art as blank placeholders.</summary>
    public static class Build
    {
        /// <summary>
        /// The object is parented first and then placed, so position is in world space whatever the
        /// parent is.
        /// </summary>
        public static GameObject Make(string name, Transform parent, Vector3 position, params Type[] components)
        {
            GameObject gameObject = new GameObject(name, components);
            gameObject.transform.SetParent(parent);
            gameObject.transform.position = position;
            return gameObject;
        }

        /// <summary>
        /// With a parent the object starts at the parent's world position, without one at the
        /// origin.
        /// </summary>
        public static GameObject Make(string name, Transform parent = null) => Make(name, parent, parent == null ? Vector3.zero : parent.position);

        /// <summary>
        /// Returns the same object so it can be built, hidden and assigned in one expression.
        /// </summary>
        public static GameObject Inactive(GameObject gameObject)
        {
            gameObject.SetActive(false);
            return gameObject;
        }

        /// <summary>An object with a BoxCollider of this size, on a layer and with a tag.</summary>
        public static GameObject Box(string name, Transform parent, Vector3 position, Vector3 size, int layer = 0, string tag = "Untagged")
        {
            GameObject gameObject = Make(name, parent, position, typeof(BoxCollider));
            gameObject.GetComponent<BoxCollider>().size = size;
            gameObject.layer = layer;
            // Unity rejects a tag that is not defined, so callers pass only the built-in tags.
            gameObject.tag = tag;
            return gameObject;
        }

        public static Rigidbody Body(GameObject gameObject, bool kinematic, bool gravity = true)
        {
            Rigidbody body = gameObject.AddComponent<Rigidbody>();
            body.isKinematic = kinematic;
            body.useGravity = gravity;
            return body;
        }

        /// <summary>The main camera at a position, looking along euler.</summary>
        public static Camera Camera(Vector3 position, Vector3 euler, bool orthographic = false, float size = 5)
        {
            GameObject gameObject = Make("Main Camera", null, position, typeof(Camera));
            // This tag is what lets Camera.main find this camera.
            gameObject.tag = "MainCamera";
            gameObject.transform.eulerAngles = euler;
            Camera camera = gameObject.GetComponent<Camera>();
            camera.orthographic = orthographic;
            // The size is stored even for a perspective camera, where it has no effect.
            camera.orthographicSize = size;
            return camera;
        }

        /// <summary>
        /// Silent mono clip at 44100 Hz; 0.3 s gives (int)(0.3 * 44100) = 13230 samples.
        /// </summary>
        public static AudioClip Clip(string name, float length = 0.3f) => AudioClip.Create(name, (int)(length * 44100), 1, 44100, false);

        public static AudioClip[] Clips(string name, int count, float length = 0.3f)
        {
            AudioClip[] clips = new AudioClip[count];
            for (int i = 0; i < count; i++)
            {
                // Names count from 1: Clips("click", 3) gives click1, click2, click3.
                clips[i] = Clip(name + (i + 1), length);
            }
            return clips;
        }

        public static AudioSource Sound(GameObject gameObject, string clip = null, float length = 0.3f)
        {
            AudioSource source = gameObject.AddComponent<AudioSource>();
            // A null name leaves the source with no clip.
            source.clip = clip == null ? null : Clip(clip, length);
            return source;
        }

        public static Sprite Sprite(string name) => new Sprite { name = name };

        public static Material Material(string name) => new Material { name = name };

        /// <summary>A state of an Animator: its length, loop, and the events (time, method) its clip calls.</summary>
        public static AnimationClip Animation(Animator animator, string state, float length, bool loop, params (float time, string method)[] events)
        {
            // The clip takes the state's name, and its events are added in the order given.
            AnimationClip clip = new AnimationClip { name = state, length = length, loop = loop };
            foreach (var (time, method) in events)
            {
                clip.AddEvent(new AnimationEvent { time = time, functionName = method });
            }
            // Each call adds another clip, so building one state twice gives two clips.
            animator.clips.Add(clip);
            return clip;
        }

        /// <summary>A UI object whose rect is its parent's (the screen for a root) with the offsets added.</summary>
        public static GameObject Ui(string name, Transform parent, Vector2 offsetMin = default, Vector2 offsetMax = default, params Type[] components)
        {
            GameObject gameObject = new GameObject(name, typeof(RectTransform));
            gameObject.transform.SetParent(parent);
            RectTransform rect = (RectTransform)gameObject.transform;
            rect.offsetMin = offsetMin;
            rect.offsetMax = offsetMax;
            // sizeDelta is kept as offsetMax - offsetMin; (340, 60) and (-340, -2140) give (-680,
            // -2200), the amount the rect falls short of its parent.
            rect.sizeDelta = offsetMax - offsetMin;
            // The components are added after the rect is set, in the order given.
            foreach (Type type in components)
            {
                gameObject.AddComponent(type);
            }
            return gameObject;
        }

        public static Text Label(string name, Transform parent, string text, Vector2 offsetMin = default, Vector2 offsetMax = default)
        {
            Text label = Ui(name, parent, offsetMin, offsetMax).AddComponent<Text>();
            label.text = text;
            return label;
        }

        public static Button Button(string name, Transform parent, UnityAction onClick, Vector2 offsetMin = default, Vector2 offsetMax = default)
        {
            // The Image is there so the button has a graphic.
            GameObject gameObject = Ui(name, parent, offsetMin, offsetMax, typeof(Image));
            Button button = gameObject.AddComponent<Button>();
            if (onClick != null)
            {
                button.onClick.AddListener(onClick);
            }
            return button;
        }

        public static Toggle Toggle(string name, Transform parent, UnityAction<bool> onValueChanged, Vector2 offsetMin = default, Vector2 offsetMax = default)
        {
            Toggle toggle = Ui(name, parent, offsetMin, offsetMax, typeof(Image)).AddComponent<Toggle>();
            toggle.onValueChanged.AddListener(onValueChanged);
            return toggle;
        }
    }
}
