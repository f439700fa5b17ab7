// Stand-in for Unity's runtime services: Time, Screen, Application, Debug, PlayerPrefs, SystemInfo,
// JsonUtility, AndroidJavaObject (vibration), GUI.Button, ScriptableObject, AsyncOperation,
// WaitForSeconds, SceneManager and the attributes that scripts carry.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        /// <summary>
        /// Fixed at 0.02 with no setter, unlike Unity, where the fixed step defaults to 0.02 but
        /// can be set.
        /// </summary>
        public static float fixedDeltaTime => 0.02f;
    }

    public struct Resolution
    {
        public int width;
        public int height;
    }

    /// <summary>A 1080 × 2340 phone whose safe area leaves 80 px at the top for a cutout.</summary>
    public static class Screen
    {
        public static int width => 1080;
        public static int height => 2340;
        public static Rect safeArea => new Rect(0, 0, 1080, 2260);
        public static Resolution currentResolution => new Resolution { width = width, height = height };
    }

    public enum RuntimePlatform
    {
        IPhonePlayer = 8,
        Android = 11,
    }

    public enum UserAuthorization
    {
        WebCam = 1,
    }

    public class AsyncOperation
    {
        public bool isDone { get; private set; }
        public event Action<AsyncOperation> completed;

        internal void Complete()
        {
            isDone = true;
            Engine.Call(() => completed?.Invoke(this));
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Application
    {
        static bool cameraAllowed;
        public static int targetFrameRate;
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
        public static bool HasUserAuthorization(UserAuthorization mode) => cameraAllowed;

        /// <summary>The phone asks and the user allows the camera; done on the next frame.</summary>
        public static AsyncOperation RequestUserAuthorization(UserAuthorization mode)
        {
            AsyncOperation operation = new AsyncOperation();
            Engine.NextFrame(() =>
            {
                cameraAllowed = true;
                operation.Complete();
            });
            return operation;
        }

        internal static void Reset() => cameraAllowed = false;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print(message?.ToString() ?? "Null");
        /// <summary>
        /// Warnings and errors go out exactly as Log does, with no level, unlike Unity, which marks
        /// them as warnings and errors.
        /// </summary>
        public static void LogWarning(object message) => Log(message);
        public static void LogError(object message) => Log(message);

        /// <summary>
        /// Draws nothing, unlike Unity, which shows the line in the Scene view for the given
        /// duration.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration)
        {
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Only ints are kept, and only in this dictionary for the life of the process, unlike
        /// Unity, which also stores floats and strings and saves them to disk.
        /// </summary>
        internal static readonly Dictionary<string, int> store = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => store.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => store[key] = value;
    }

    public static class SystemInfo
    {
        public static bool supportsGyroscope => true;
    }

    public static class JsonUtility
    {
        public static string ToJson(object obj)
        {
            // Strings are not escaped and bools come out as True or False, unlike Unity, which
            // escapes strings and writes true and false.
            IEnumerable<string> fields = obj.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)
                .Select(f => "\"" + f.Name + "\":" + (f.GetValue(obj) is string s ? "\"" + s + "\"" : Convert.ToString(f.GetValue(obj), System.Globalization.CultureInfo.InvariantCulture)));
            return "{" + string.Join(",", fields) + "}";
        }
    }

    /// <summary>The Android activity: Vibrate makes the phone vibrate; other calls do nothing.</summary>
    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className, params object[] args)
        {
        }

        public void Call(string methodName, params object[] args)
        {
            if (methodName == "Vibrate")
            {
                Engine.Print("vibrate " + args[0]);
            }
        }
    }

    public static class GUI
    {
        /// <summary>True in OnGUI on the frame a finger went down inside the rect (GUI y counts from the top).</summary>
        public static bool Button(Rect position, string text)
        {
            return Input.touches.Any(t => t.phase == TouchPhase.Began && position.Contains(new Vector2(t.position.x, Screen.height - t.position.y)));
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => Activator.CreateInstance<T>();
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }

    /// <summary>An editor menu item on a component; the player's `menu` command runs it.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ContextMenu : Attribute
    {
        public readonly string menuItem;

        public ContextMenu(string itemName)
        {
            menuItem = itemName;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.Load(sceneName);
        public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.Load(sceneName);
        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}
