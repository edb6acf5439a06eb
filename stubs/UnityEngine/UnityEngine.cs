// A stand-in for the Unity engine, not Unity: the members the game's scripts call, and the frame
// loop that runs them. Nothing is drawn, and no sound is played.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        // Copies a GameObject, or a component's GameObject, into the scene and returns the copy's match
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Unlike Unity, which clones the whole hierarchy and remaps references between the
            // copied objects, this stub makes shallow MemberwiseClone copies of each component, so
            // reference fields still point at the original's objects.
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.components = source.components.Select(c => c.CopyTo(copy)).ToList();
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return original is Component ? copy.components[source.components.IndexOf((Component)original)] : copy;
        }

        public static void Destroy(Object obj)
        {
            // Unity destroys at the end of the frame and, given a component, removes only that
            // component; this stub takes the whole GameObject out of the scene at once.
            Engine.objects.Remove(obj as GameObject ?? ((Component)obj).gameObject);
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();

        // A new object is in the scene
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform => GetComponent<Transform>();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public AudioSource audio => gameObject.GetComponent<AudioSource>();
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        internal Component CopyTo(GameObject copy)
        {
            Component component = (Component)MemberwiseClone();
            component.gameObject = copy;
            return component;
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 up => rotation * Vector3.up;

        // Turns in local space
        public void Rotate(Vector3 eulers)
        {
            rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    // A named blank placeholder
    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        // The names of the clips played, for the host to show
        public static readonly List<string> played = new List<string>();

        public void PlayOneShot(AudioClip clip)
        {
            played.Add(clip.name);
        }
    }

    public class Collision
    {
        public GameObject gameObject;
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

        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        // Degrees about z, then x, then y
        public static Quaternion Euler(float x, float y, float z) =>
            Turn(y, Vector3.up) * Turn(x, Vector3.right) * Turn(z, new Vector3(0, 0, 1));

        private static Quaternion Turn(float degrees, Vector3 axis)
        {
            float half = degrees * MathF.PI / 360;
            Vector3 v = axis * MathF.Sin(half);
            return new Quaternion(v.x, v.y, v.z, MathF.Cos(half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        // v + w t + u × t, where t = 2 u × v
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = Cross(u, v) * 2;
            return v + t * q.w + Cross(u, t);
        }

        private static Vector3 Cross(Vector3 a, Vector3 b) =>
            new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    }

    public static class Mathf
    {
        /// <summary>
        /// Math.Clamp throws when min is greater than max, while Unity's Mathf.Clamp does not
        /// throw.
        /// </summary>
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    }

    public struct Rect
    {
        /// <summary>
        /// The arguments are ignored here, unlike Unity's Rect, which stores them.
        /// </summary>
        public Rect(float x, float y, float width, float height)
        {
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed sizes, unlike Unity, which reports the real screen.
        /// </summary>
        public static int width = 1024;
        public static int height = 768;
    }

    public static class Time
    {
        /// <summary>
        /// A fixed step, unlike Unity, where it is the measured length of each frame.
        /// </summary>
        public static float deltaTime => 1f / 60;
    }

    public enum KeyCode
    {
        UpArrow,
        DownArrow,
        Escape
    }

    // What the host holds this frame: keys by name, on-screen buttons by text
    public static class Input
    {
        internal static HashSet<string> held = new HashSet<string>(), previous = new HashSet<string>();
        internal static float scrollWheel;

        /// <summary>
        /// An unknown key name gives false here, while Unity throws.
        /// </summary>
        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKey(KeyCode key) => GetKey(Name(key));
        public static bool GetKeyDown(string name) => held.Contains(name) && !previous.Contains(name);
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(Name(key));

        /// <summary>
        /// Unity smooths the Horizontal axis over several frames and throws for an axis that is not
        /// set up; here the axis jumps straight to -1, 0 or 1, and an unknown name gives 0.
        /// </summary>
        public static float GetAxis(string axisName) => axisName switch
        {
            "Horizontal" => (GetKey("right") || GetKey("d") ? 1 : 0) - (GetKey("left") || GetKey("a") ? 1 : 0),
            "Mouse ScrollWheel" => scrollWheel,
            _ => 0
        };

        // UpArrow is "up", DownArrow "down", Escape "escape"
        private static string Name(KeyCode key) => key.ToString().Replace("Arrow", "").ToLower();
    }

    public static class GUI
    {
        // What OnGUI drew this frame
        public static readonly List<string> labels = new List<string>();
        // OnGUI runs once for the frame's input, then once to repaint
        internal static bool repaint;

        public static void Label(Rect position, string text)
        {
            if (repaint)
            {
                labels.Add(text);
            }
        }

        // A click counts on the input pass alone; a held button on both passes
        public static bool Button(Rect position, string text) => !repaint && Input.GetKeyDown(text);
        public static bool RepeatButton(Rect position, string text) => Input.GetKey(text);
    }

    public static class Application
    {
        public static bool quitting;

        public static void Quit()
        {
            quitting = true;
        }

        // Loaded at the end of the frame
        public static void LoadLevel(string name)
        {
            Engine.pendingLevel = name;
        }
    }

    // The engine's part: the scene, the levels the host sets up, and the frame loop
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
        internal static string pendingLevel;
        private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        // Replaces the scene's objects with the level's
        public static void LoadLevel(string name)
        {
            objects.Clear();
            levels[name]();
        }

        // Physics, then Start and Update, then OnGUI of every script in the scene, for input and to repaint
        public static void Frame(IEnumerable<string> held, float scrollWheel)
        {
            Input.previous = Input.held;
            Input.held = new HashSet<string>(held);
            Input.scrollWheel = scrollWheel;
            GUI.labels.Clear();

            List<GameObject> scene = objects.ToList();
            foreach (GameObject body in scene.Where(o => o.GetComponent<Rigidbody>() != null))
            {
                Rigidbody rb = body.GetComponent<Rigidbody>();
                rb.velocity += new Vector3(0, -9.81f, 0) * Time.deltaTime;
                body.transform.position += rb.velocity * Time.deltaTime;
            }
            // A body collides with each object within 1 unit of it
            for (int i = 0; i < scene.Count; i++)
            {
                for (int j = i + 1; j < scene.Count; j++)
                {
                    Vector3 d = scene[i].transform.position + scene[j].transform.position * -1;
                    bool body = scene[i].GetComponent<Rigidbody>() != null || scene[j].GetComponent<Rigidbody>() != null;
                    // Unity sends OnCollisionEnter once when contact begins; here it is sent on
                    // every frame that the two objects stay within 1 unit of each other.
                    if (body && d.x * d.x + d.y * d.y + d.z * d.z < 1)
                    {
                        Scripts(scene[i]).ForEach(s => Send(s, "OnCollisionEnter", new Collision { gameObject = scene[j] }));
                        Scripts(scene[j]).ForEach(s => Send(s, "OnCollisionEnter", new Collision { gameObject = scene[i] }));
                    }
                }
            }

            List<MonoBehaviour> scripts = Scripts(objects.ToArray());
            foreach (MonoBehaviour script in scripts)
            {
                if (started.Add(script))
                {
                    Send(script, "Start");
                }
                Send(script, "Update");
            }
            foreach (bool pass in new[] { false, true })
            {
                GUI.repaint = pass;
                scripts.ForEach(s => Send(s, "OnGUI"));
            }

            if (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                LoadLevel(level);
            }
        }

        private static List<MonoBehaviour> Scripts(params GameObject[] owners) =>
            owners.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        // Calls the script's message method by name, while its object is in the scene
        private static void Send(MonoBehaviour script, string message, params object[] args)
        {
            if (objects.Contains(script.gameObject))
            {
                MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(script, args);
            }
        }
    }
}
