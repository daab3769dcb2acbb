// Stand-in for the Unity engine, which cannot be had here: only the members the scripts call, doing
// plainly what they ask. Nothing is rendered, simulated or timed. The host (example/ or a test)
// builds the objects, sets Time and Input, and calls Start/Update/... through GameObject.SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        private bool destroyed;

        public static implicit operator bool(Object obj)
        {
            return obj is not null && !obj.destroyed;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Debug.Log("Instantiate " + copy.name + " at " + position);
            return copy;
        }

        public static void Destroy(Object obj)
        {
            // Only flags the object so it tests false; it keeps its components and still takes
            // messages, whereas Unity removes it later in the frame.
            obj.destroyed = true;
        }
    }

    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public void SetActive(bool value)
        {
            // Only records the flag: SendMessage here still reaches an inactive object, which
            // Unity stops sending Update and other messages.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            // No Awake or OnEnable runs here; Unity calls them as the component is added.
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        // Calls the method, public or private, on each component that has it, as the engine calls
        // Start, Update, FixedUpdate and the physics messages.
        public void SendMessage(string methodName, object value = null)
        {
            // A name that no component has passes silently; Unity by default logs an error when a
            // message finds no receiver.
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                    method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        // Runs the coroutine to its end at once: the waits it yields are not timed.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext()) { }
            return new Coroutine();
        }
    }

    public class Coroutine { }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds) { }
    }

    // No hierarchy maths: local rotation is the rotation, and a parent does not move its children.
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent;

        public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
        public Vector3 localEulerAngles { get { return rotation.eulerAngles; } set { rotation.eulerAngles = value; } }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localEulerAngles += new Vector3(xAngle, yAngle, zAngle);
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool freezeRotation;
    }

    public class Collider : Component { }

    public class Collision
    {
        public Vector3 relativeVelocity;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (a - b).magnitude;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        public override string ToString()
        {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    // Holds a rotation as its Euler angles, in degrees from 0 to 360 as the engine reports them.
    public struct Quaternion
    {
        private Vector3 angles;

        public Vector3 eulerAngles
        {
            get { return angles; }
            // Reads back the triple it was given, wrapped, so (0, 370, -45) gives (0, 10, 315);
            // Unity derives the angles from the rotation instead.
            set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        }

        private static float Wrap(float degrees)
        {
            return (degrees % 360 + 360) % 360;
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max)
        {
            return Math.Min(Math.Max(value, min), max);
        }

        public static float Max(float a, float b)
        {
            return Math.Max(a, b);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float time;
    }

    public enum KeyCode { Escape }

    // The host puts the axis values and the keys pressed this frame in these collections.
    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static float GetAxis(string axisName)
        {
            // An axis never set reads 0 here; Unity throws for an axis not set up.
            return axes.TryGetValue(axisName, out float value) ? value : 0;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    // Kept in memory for the run; a missing key reads as 0, 0 or "".
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        private static T Get<T>(string key, T missing)
        {
            return prefs.TryGetValue(key, out object value) && value is T found ? found : missing;
        }

        public static int GetInt(string key) { return Get(key, 0); }
        public static float GetFloat(string key) { return Get(key, 0f); }
        public static string GetString(string key) { return Get(key, ""); }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static void Save() { }
        public static void DeleteAll() { prefs.Clear(); }
    }

    // Records the scene asked for; nothing is loaded, opened or quit.
    public static class Application
    {
        public static int loadedLevel;
        public static string loadedLevelName = "";

        public static void LoadLevel(int index)
        {
            // The index and the name are kept apart, each load leaving the other as it was, while
            // Unity's pair both follow the open scene.
            loadedLevel = index;
            Debug.Log("LoadLevel " + index);
        }

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            Debug.Log("LoadLevel " + name);
        }

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
        }

        public static void Quit()
        {
            Debug.Log("Quit");
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
        public float GetFloat(string propertyName) { return floats.TryGetValue(propertyName, out float value) ? value : 0; }
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class AddComponentMenuAttribute : Attribute
    {
        public AddComponentMenuAttribute(string menuName) { }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component { }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement { }

namespace UnityEngine.Advertisements { }
