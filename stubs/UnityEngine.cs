// Stand-in for the Unity engine and UnityEngine.UI, written from the game's scripts: the members they call,
// plus the frame step and the trigger contact (Engine) that the example drives. No physics, rendering or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Rotation is ignored and the copy is always active, unlike Unity, which keeps the
        /// original's rotation and active state.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name, original.tag);
            copy.transform.position = position;
            foreach (var component in original.components)
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            return copy;
        }

        /// <summary>
        /// The object leaves the scene at once here, while Unity destroys it only after the current
        /// frame's updates.
        /// </summary>
        public static void Destroy(GameObject obj) => Engine.objects.Remove(obj);

        public static void DontDestroyOnLoad(GameObject target) => target.kept = true;
    }

    public class GameObject : Object
    {
        public string name, tag;
        public bool activeSelf = true, kept;
        public Transform transform;
        public List<Component> components = new();

        public GameObject(string name, string tag = "Untagged", bool prefab = false)
        {
            this.name = name;
            this.tag = tag;
            transform = new Transform { gameObject = this };
            if (!prefab)
                Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// Inactive objects are returned too, unlike Unity, which returns only active ones.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 up => new Vector3(0, 1);

        public void Translate(Vector3 translation) => position = new Vector3(position.x + translation.x, position.y + translation.y);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;

        /// <summary>
        /// Force goes straight into velocity with no mass or time step, unlike Unity's default
        /// force mode.
        /// </summary>
        public void AddForce(Vector2 force) => velocity = new Vector3(velocity.x + force.x, velocity.y + force.y);
    }

    public class Collider2D : Component
    {
    }

    public class AudioSource : Component
    {
        public float volume = 1;
        public bool isPlaying;

        public void Play() => isPlaying = true;
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);

        public void InvokeRepeating(string methodName, float time, float repeatRate) => StartCoroutine(Repeat(methodName, time, repeatRate));

        IEnumerator Repeat(string methodName, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                Call(methodName);
                yield return new WaitForSeconds(repeatRate);
            }
        }

        /// <summary>
        /// GetMethod finds only public methods, so a private Awake, Start or Update is never called
        /// here, unlike in Unity.
        /// </summary>
        public void Call(string methodName, params object[] args) => GetType().GetMethod(methodName)?.Invoke(this, args);
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public struct Vector2
    {
        public float x, y;

        public static implicit operator Vector2(Vector3 v) => new Vector2 { x = v.x, y = v.y };
    }

    public struct Vector3
    {
        public float x, y;

        public Vector3(float x, float y) => (this.x, this.y) = (x, y);

        public static Vector3 right => new Vector3(1, 0);

        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f);
    }

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    public static class Mathf
    {
        public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
        {
            // Not Unity's spring: each call closes min(1, 3 × deltaTime / smoothTime) of the gap,
            // a fifth for smoothTime 0.3 at 0.02.
            currentVelocity = (target - current) * Math.Min(1f / Time.deltaTime, 3f / smoothTime);
            return current + currentVelocity * Time.deltaTime;
        }
    }

    public static class Time
    {
        public static float deltaTime = 0.02f, time;
    }

    public static class Input
    {
        public static bool mouseButton;

        public static bool GetMouseButton(int button) => mouseButton;
    }

    public static class Random
    {
        static System.Random random = new();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class PlayerPrefs
    {
        public static Dictionary<string, object> values = new();

        public static int GetInt(string key) => values.TryGetValue(key, out var value) ? (int)value : 0;

        public static void SetInt(string key, int value) => values[key] = value;

        public static string GetString(string key) => values.TryGetValue(key, out var value) ? (string)value : "";

        public static void SetString(string key, string value) => values[key] = value;
    }

    public static class Application
    {
        public static int loadedLevel;
        public static string loadedLevelName, openedURL;

        public static void LoadLevel(int index)
        {
            Engine.objects.RemoveAll(o => !o.kept);
            loadedLevel = index;
            loadedLevelName = Engine.levels[index].name;
            Engine.levels[index].build();
        }

        public static void OpenURL(string url) => openedURL = url;
    }

    public static class Engine
    {
        public static List<GameObject> objects = new();
        public static List<(MonoBehaviour owner, IEnumerator routine, float due)> timers = new();
        public static HashSet<MonoBehaviour> started = new();
        public static (string name, Action build)[] levels;

        static IEnumerable<MonoBehaviour> Behaviours() => objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => objects.Contains(b.gameObject));

        public static void Step()
        {
            Time.time += Time.deltaTime;
            foreach (var behaviour in Behaviours().Where(started.Add))
            {
                behaviour.Call("Awake");
                behaviour.Call("Start");
            }
            foreach (var behaviour in Behaviours().Where(b => b.gameObject.activeSelf))
                behaviour.Call("Update");
            foreach (var timer in timers.ToArray())
                if (timer.due <= Time.time && timers.Remove(timer) && objects.Contains(timer.owner.gameObject))
                    Resume(timer.owner, timer.routine);
        }

        public static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                timers.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        public static void Contact(GameObject a, GameObject b)
        {
            foreach (var (self, other) in new[] { (a, b), (b, a) })
                foreach (var behaviour in self.components.OfType<MonoBehaviour>().ToArray())
                    behaviour.Call("OnTriggerEnter2D", other.GetComponent<Collider2D>());
        }

        public static void Reset()
        {
            objects.Clear();
            timers.Clear();
            Time.time = 0;
            PlayerPrefs.values.Clear();
            Application.openedURL = null;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
