// Stand-in for the Unity engine's scripting API (namespaces UnityEngine and
// UnityEngine.SceneManagement), written for this project, not Unity's code: only the members that
// the game's scripts call, doing what the engine does with them, and the few the example needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool dead;
        internal virtual bool Dead => dead;
        public virtual string name { get; set; }

        /// <summary>A destroyed object equals null, as in the engine.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.Dead, bNull = b is null || b.Dead;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Removes the object at the end of the frame.</summary>
        public static void Destroy(GameObject obj) => obj.destroying = true;
        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
        public static T FindObjectOfType<T>() where T : Object =>
            Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
    }

    public sealed class GameObject : Object
    {
        internal bool kept, destroying;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        /// <summary>
        /// Any string is accepted as a tag in this stub; Unity throws when the tag is not defined
        /// in the project's tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        public Transform transform { get; }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        /// <summary>Shows or hides the object and its children, with the lifecycle calls that follow.</summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            var tree = Engine.Objects.Where(o => o.Lineage().Contains(this)).ToList();
            var wasActive = tree.Where(o => o.activeInHierarchy).ToList();
            activeSelf = value;
            if (Engine.building) return;
            foreach (var o in value ? tree.Where(o => o.activeInHierarchy) : wasActive)
                if (value) Engine.Enable(o);
                else Engine.Disable(o);
        }

        /// <summary>The object, its parent, and so on up.</summary>
        public IEnumerable<GameObject> Lineage()
        {
            for (var t = transform; !(t is null); t = t.parent)
                yield return t.gameObject;
        }
    }

    public class Component : Object
    {
        internal bool awoken, on, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal override bool Dead => gameObject.Dead;
        /// <summary>
        /// Only the getter is overridden here, so setting a component's name does not rename its
        /// GameObject, while in Unity it does.
        /// </summary>
        public override string name => gameObject.name;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get => isEnabled;
            set
            {
                isEnabled = value;
                if (awoken && gameObject.activeInHierarchy && on != value)
                {
                    on = value;
                    Engine.Call(this, value ? "OnEnable" : "OnDisable");
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);
        public static void print(object message) => Debug.Log(message);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
    }

    public class Transform : Component
    {
        public Vector3 eulerAngles;
        public Transform parent { get; set; }
        /// <summary>
        /// Angles are added as they are and never wrapped, so 0.7 a frame for 600 frames gives 420;
        /// Unity keeps eulerAngles between 0 and 360 and rotates through a quaternion.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) =>
            eulerAngles = new Vector3(eulerAngles.x + xAngle, eulerAngles.y + yAngle, eulerAngles.z + zAngle);
    }

    public class Collider : Component { }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public void Play() => Engine.Print($"sound: {name} plays");
    }

    public static class AudioListener
    {
        public static float volume = 1;
        public static bool pause;
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Min(Math.Max(value, min), max);
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print(message?.ToString());
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName => Engine.SceneNames[loadedLevel];
        public static void LoadLevel(int index) => Engine.LoadScene(index);
        public static void OpenURL(string url) => Engine.Print("open " + url);
        public static void Quit()
        {
            Engine.Print("the game quits");
            Engine.Quitted = true;
        }
    }

    /// <summary>Saved values, one key=value a line in PlayerPrefs.txt in the working directory.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, string> saved;

        static Dictionary<string, string> Values => saved ??= File.Exists(FileName)
            ? File.ReadAllLines(FileName).Where(l => l.Contains('=')).ToDictionary(l => l.Split('=')[0].Trim(), l => l.Substring(l.IndexOf('=') + 1).Trim())
            : new Dictionary<string, string>();

        public static int GetInt(string key, int defaultValue = 0) =>
            Values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue;
        public static string GetString(string key) => Values.TryGetValue(key, out var v) ? v : "";
        public static void SetInt(string key, int value) => SetString(key, value.ToString());
        public static void SetString(string key, string value)
        {
            Values[key] = value;
            // This stub rewrites the whole file on every set; Unity keeps changes in memory until
            // PlayerPrefs.Save or quit, and stores them in the platform's own place.
            File.WriteAllLines(FileName, Values.Select(kv => kv.Key + "=" + kv.Value));
        }

        /// <summary>Drops what was read, so the file is read again at the next use.</summary>
        internal static void Forget() => saved = null;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.LoadScene(sceneBuildIndex);
        public static void LoadScene(string sceneName) => Engine.LoadScene(Array.IndexOf(Engine.SceneNames, sceneName));
    }
}
