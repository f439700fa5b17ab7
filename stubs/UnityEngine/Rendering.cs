// Stand-in for the parts of Unity that show, sound and animate: Camera (real projections),
// renderers and materials (data only), sprites, textures and the phone's cameras, AudioSource and
// AudioClip (a printed line a sound), and Animator with the clips a scene's builder gives it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public bool orthographic;
        public float orthographicSize = 5;
        public float nearClipPlane = 0.3f;

        public static Camera main => Engine.Live().Where(g => g.activeInHierarchy && g.tag == "MainCamera").SelectMany(g => g.components.OfType<Camera>()).FirstOrDefault(c => c.enabled);
        public float aspect => Screen.width / (float)Screen.height;

        /// <summary>Half the view's width and height at one unit of depth (perspective) or in all (orthographic).</summary>
        Vector2 Extent => orthographic ? new Vector2(orthographicSize * aspect, orthographicSize) : new Vector2(MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2) * aspect, MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2));
        Vector2 Viewport(Vector3 p) => new Vector2(p.x / Screen.width * 2 - 1, p.y / Screen.height * 2 - 1);

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector2 v = Viewport(position);
            if (orthographic)
            {
                return new Ray(transform.position + transform.rotation * new Vector3(v.x * Extent.x, v.y * Extent.y, nearClipPlane), transform.forward);
            }
            Vector3 direction = transform.rotation * new Vector3(v.x * Extent.x, v.y * Extent.y, 1);
            return new Ray(transform.position + direction * nearClipPlane, direction);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector2 v = Viewport(position);
            float depth = orthographic ? 1 : position.z;
            return transform.position + transform.rotation * new Vector3(v.x * Extent.x * depth, v.y * Extent.y * depth, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float depth = orthographic ? 1 : local.z;
            return new Vector3((local.x / (Extent.x * depth) + 1) / 2 * Screen.width, (local.y / (Extent.y * depth) + 1) / 2 * Screen.height, local.z);
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] sharedMaterials = new Material[0];
        [NonSerialized] bool instanced;

        /// <summary>As in Unity, reading the materials gives this renderer its own copies.</summary>
        public Material[] materials
        {
            get
            {
                if (!instanced)
                {
                    instanced = true;
                    sharedMaterials = sharedMaterials.Select(m => new Material { name = m.name + " (Instance)", color = m.color }).ToArray();
                }
                return sharedMaterials;
            }
            set => sharedMaterials = value;
        }

        public Material material
        {
            get => materials.FirstOrDefault();
            set => sharedMaterials = new[] { value };
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class LineRenderer : Renderer
    {
        public Vector3[] positions = new Vector3[2];

        public int positionCount
        {
            get => positions.Length;
            set => Array.Resize(ref positions, value);
        }

        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        /// <summary>As in Unity, an index past the positions gives zero rather than an exception.</summary>
        public Vector3 GetPosition(int index) => index < positions.Length ? positions[index] : Vector3.zero;
    }

    public class Sprite : Object
    {
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public struct WebCamDevice
    {
        public string name { get; internal set; }
        public bool isFrontFacing { get; internal set; }
    }

    /// <summary>The phone's cameras: a playing texture has the size it was asked for.</summary>
    public class WebCamTexture : Texture
    {
        public string deviceName;
        public int requestedWidth;
        public int requestedHeight;
        public bool isPlaying;

        /// <summary>
        /// requestedFPS is dropped here, whereas Unity keeps it in the texture's requestedFPS.
        /// </summary>
        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight, int requestedFPS)
        {
            this.deviceName = deviceName;
            this.requestedWidth = requestedWidth;
            this.requestedHeight = requestedHeight;
        }

        /// <summary>
        /// Always the same two devices, unlike Unity, which lists the cameras the device actually
        /// has.
        /// </summary>
        public static WebCamDevice[] devices => new[]
        {
            new WebCamDevice { name = "Camera 0", isFrontFacing = false },
            new WebCamDevice { name = "Camera 1", isFrontFacing = true },
        };

        public override int width => isPlaying ? requestedWidth : 16;
        public override int height => isPlaying ? requestedHeight : 16;
        /// <summary>
        /// Fixed at 90 degrees and not mirrored, unlike Unity, which reports what the camera's
        /// frames need.
        /// </summary>
        public int videoRotationAngle => 90;
        public bool videoVerticallyMirrored => false;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = lengthSamples / (float)frequency };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public float time;
        public bool isPlaying;

        public void Play()
        {
            if (clip != null)
            {
                Engine.Print("sound " + clip.name);
                isPlaying = true;
                time = 0;
            }
        }

        public void Stop()
        {
            isPlaying = false;
            time = 0;
        }

        internal void Advance(float dt)
        {
            if (isPlaying)
            {
                time += dt;
                if (time >= clip.length)
                {
                    Stop();
                }
            }
        }
    }

    public class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    /// <summary>A state's animation as a builder gives it: length, loop, events and at most one straight move.</summary>
    public class AnimationClip : Object
    {
        public float length = 1;
        public bool loop;
        public List<AnimationEvent> events = new List<AnimationEvent>();
        public bool moves;
        public Vector3 moveFrom;
        public Vector3 moveTo;

        public void AddEvent(AnimationEvent animationEvent) => events.Add(animationEvent);
    }

    public class Animator : Behaviour
    {
        public List<AnimationClip> clips = new List<AnimationClip>();
        public float speed = 1;
        public string state;
        public float normalizedTime;
        /// <summary>
        /// Parameters are only stored: no transition reads them, so SetBool or SetTrigger never
        /// changes the state and a trigger stays set, unlike Unity's controller, which moves
        /// between states on them and clears a trigger once used.
        /// </summary>
        [NonSerialized] public Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out bool value) && value;
        public void SetTrigger(string name) => parameters[name] = true;
        /// <summary>
        /// The transition duration is ignored and the state changes at once, unlike Unity, which
        /// blends over that time.
        /// </summary>
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer = -1, float normalizedTimeOffset = float.NegativeInfinity) => Play(stateName, layer, normalizedTimeOffset);

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            if (float.IsNegativeInfinity(normalizedTime))
            {
                // A one-shot state that has ended was left by the controller's exit transition: it starts again.
                normalizedTime = stateName == state && !(Clip is AnimationClip clip && !clip.loop && this.normalizedTime >= 1) ? this.normalizedTime : 0;
            }
            state = stateName;
            this.normalizedTime = normalizedTime;
            Pose();
        }

        AnimationClip Clip => clips.FirstOrDefault(c => c.name == state);

        void OnEnable()
        {
            if (clips.Count > 0)
            {
                Play(clips[0].name, 0, 0);
            }
        }

        void Pose()
        {
            AnimationClip clip = Clip;
            if (clip != null && clip.moves)
            {
                transform.localPosition = Vector3.Lerp(clip.moveFrom, clip.moveTo, clip.loop ? normalizedTime % 1 : normalizedTime);
            }
        }

        /// <summary>Moves the state on and calls the events whose time it passes.</summary>
        internal void Advance(float dt)
        {
            AnimationClip clip = Clip;
            if (clip == null || !clip.loop && normalizedTime >= 1)
            {
                return;
            }
            float from = normalizedTime * clip.length;
            float to = from + dt * speed;
            if (!clip.loop)
            {
                to = MathF.Min(to, clip.length);
            }
            normalizedTime = to / clip.length;
            Pose();
            string playing = state;
            int lap = (int)MathF.Floor(from / clip.length);
            foreach (var (animationEvent, at) in Enumerable.Range(lap, clip.loop ? (int)MathF.Floor(to / clip.length) - lap + 1 : 1)
                .SelectMany(n => clip.events.Select(e => (e, n * clip.length + e.time))).OrderBy(p => p.Item2).ToList())
            {
                bool passed = at >= from && at < to || !clip.loop && at == to && to == clip.length && at > from;
                if (passed && state == playing && !destroyed)
                {
                    foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().Where(b => Engine.Method(b.GetType(), animationEvent.functionName) != null).ToList())
                    {
                        Engine.Send(behaviour, animationEvent.functionName);
                    }
                }
            }
        }
    }
}
