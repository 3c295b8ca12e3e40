// Stand-in for the Unity engine: only what the game's scripts and the host (example/) call. The phone's
// vibration, the browser and screenshots are only printed; a sound is only marked as playing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    public static readonly List<GameObject> Objects = new();
    internal static readonly List<(float at, GameObject owner, string name, Action act)> timers = new();
    internal static int scene, next;
    static Action[] scenes;
    static float now;
    static HashSet<(Collider2D, Collider2D)> touching = new();

    public static void Start(params Action[] builders)
    {
        scenes = builders;
        Objects.Clear();
        Load(0);
    }

    static void Load(int index)
    {
        Objects.RemoveAll(g => !g.keep);
        timers.RemoveAll(t => !t.owner.keep);
        scene = index;
        next = -1;
        scenes[index]();
    }

    internal static List<T> Live<T>() => Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();

    internal static void Later(GameObject owner, string name, float seconds, Action act) => timers.Add((now + seconds, owner, name, act));

    public static void Send(string message) => Live<MonoBehaviour>().ForEach(b => b.Call(message));

    public static void Frame()
    {
        Time.deltaTime = 0.02f * Time.timeScale;
        foreach (var b in Live<MonoBehaviour>().Where(b => !b.started))
        {
            b.started = true;
            // Awake runs in the first frame an object is active, just before Start, unlike Unity,
            // which calls it when an active object is loaded or created.
            b.Call("Awake");
            b.Call("Start");
        }
        if (Time.timeScale > 0)
        {
            Send("FixedUpdate");
            Live<Rigidbody2D>().ForEach(body => body.Step());
            var colliders = Live<Collider2D>();
            var pairs = (from a in colliders
                         from b in colliders
                         let d = a.transform.position - b.transform.position
                         where a != b && MathF.Sqrt(d.x * d.x + d.y * d.y) < a.radius + b.radius
                         select (a, b)).ToHashSet();
            foreach (var (a, b) in pairs.Except(touching))
                a.gameObject.GetComponents<MonoBehaviour>().ForEach(behaviour => behaviour.Call("OnTriggerEnter2D", b));
            touching = pairs;
        }
        Send("Update");
        Send("LateUpdate");
        now += Time.deltaTime;
        foreach (var t in timers.Where(t => t.at <= now + 1e-4f).ToList())
        {
            timers.Remove(t);
            t.act();
        }
        if (next >= 0)
            Load(next);
    }
}

public class Object
{
    /// <summary>
    /// The copy's root is always made active, unlike Unity, where a clone of an inactive object
    /// stays inactive; components are shallow copies, so fields that point into the original
    /// hierarchy are not redirected to the clone's objects as Unity does.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Transform parent = null) => original.Copy(parent, true);
    public static void DontDestroyOnLoad(GameObject target) => target.keep = true;

    public static void Destroy(GameObject obj, float t = 0) => Engine.Later(obj, null, t, () => Engine.Objects.RemoveAll(obj.Tree().Contains));
}

public class GameObject : Object
{
    public string name, tag = "Untagged";
    public readonly Transform transform;
    internal readonly List<Component> components = new();
    internal bool self = true, keep;

    public GameObject(string name, params Component[] parts)
    {
        this.name = name;
        components.Add(transform = new Transform());
        components.AddRange(parts);
        components.ForEach(c => c.gameObject = this);
        Engine.Objects.Add(this);
    }

    public GameObject gameObject => this;
    public bool activeInHierarchy => self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
    public void SetActive(bool value) => self = value;
    public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
    public T GetComponentInChildren<T>() => Tree().SelectMany(g => g.GetComponents<T>()).FirstOrDefault();
    public static GameObject FindGameObjectWithTag(string tag) => Engine.Objects.Find(g => g.tag == tag && g.activeInHierarchy);
    internal List<T> GetComponents<T>() => components.OfType<T>().ToList();
    internal IEnumerable<GameObject> Tree() => transform.children.SelectMany(c => c.gameObject.Tree()).Prepend(this);

    internal GameObject Copy(Transform parent, bool active)
    {
        var copy = new GameObject(name, components.Skip(1).Select(c => c.Clone()).ToArray()) { tag = tag, self = active };
        copy.transform.SetParent(parent);
        copy.transform.local = transform.local;
        foreach (var child in transform.children)
            child.gameObject.Copy(copy.transform, child.gameObject.self);
        return copy;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    internal Component Clone() => (Component)MemberwiseClone();
}

public class Transform : Component
{
    internal Vector3 local;
    internal Transform parent;
    internal readonly List<Transform> children = new();
    float angle;

    public Vector3 position
    {
        get => parent == null ? local : parent.position + local;
        set => local = parent == null ? value : value - parent.position;
    }

    public Vector3 right => new(MathF.Cos(angle), MathF.Sin(angle));
    public Vector3 up => new(-MathF.Sin(angle), MathF.Cos(angle));

    public void SetParent(Transform value)
    {
        parent = value;
        value?.children.Add(this);
    }

    public void Translate(float x, float y, float z) => position += right * x + up * y + new Vector3(0, 0, z);
    /// <summary>
    /// Only the z angle is used and x and y are ignored, unlike Unity, which rotates about all
    /// three axes.
    /// </summary>
    public void Rotate(float x, float y, float z) => angle += z * MathF.PI / 180;
}

public class MonoBehaviour : Component
{
    internal bool started;

    internal object Call(string method, params object[] args) =>
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);

    public void Invoke(string methodName, float time) => Engine.Later(gameObject, methodName, time, () => Call(methodName));
    public bool IsInvoking(string methodName) => Engine.timers.Any(t => t.owner == gameObject && t.name == methodName);
    public void StartCoroutine(string methodName) => Step((IEnumerator)Call(methodName));

    void Step(IEnumerator routine)
    {
        if (routine.MoveNext())
            Engine.Later(gameObject, null, ((WaitForSeconds)routine.Current).seconds, () => Step(routine));
    }
}

public record WaitForSeconds(float seconds);

public record struct Vector2(float x, float y)
{
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

public record struct Vector3(float x, float y, float z = 0)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
}

public record struct Color(float r, float g, float b);

public enum ForceMode2D { Force }

public class Rigidbody2D : Component
{
    public float gravityScale = 1, drag;
    public Vector3 velocity;

    public void AddForce(Vector2 force, ForceMode2D mode) => velocity += (Vector3)force * Time.deltaTime;

    internal void Step()
    {
        velocity.y -= 9.81f * gravityScale * Time.deltaTime;
        velocity *= 1 / (1 + drag * Time.deltaTime);
        transform.position += velocity * Time.deltaTime;
    }
}

public class Collider2D : Component
{
    public float radius = 0.5f;
}

public class Camera : Component
{
    public Color backgroundColor;
    public static Camera main => Engine.Live<Camera>().FirstOrDefault();
    public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + new Vector3((position.x - 540) / 192, (position.y - 960) / 192);
}

public class AudioSource : Component
{
    public bool isPlaying;
    public void Play() => isPlaying = true;
}

public static class Time
{
    public static float timeScale = 1, deltaTime;
}

public static class Input
{
    public static bool mouseDown, mouseUp;
    public static string key;
    public static Vector3 mousePosition;
    /// <summary>
    /// The button number is ignored, unlike Unity, which tracks each button on its own.
    /// </summary>
    public static bool GetMouseButtonDown(int button) => mouseDown;
    public static bool GetMouseButtonUp(int button) => mouseUp;
    public static bool GetKeyDown(string name) => key == name;
}

public static class Random
{
    static readonly System.Random random = new();
    public static int Range(int min, int max) => random.Next(min, max);
}

public static class PlayerPrefs
{
    static readonly Dictionary<string, int> ints = new();
    /// <summary>
    /// Values live only in memory for this run, unlike Unity, which keeps them between runs.
    /// </summary>
    public static int GetInt(string key, int defaultValue = 0) => ints.GetValueOrDefault(key, defaultValue);
    public static void SetInt(string key, int value) => ints[key] = value;
}

public static class Application
{
    public static bool hasQuit;
    /// <summary>
    /// Only sets a flag that the host's loop checks, whereas Unity ends the player.
    /// </summary>
    public static void Quit() => hasQuit = true;
    public static void OpenURL(string url) => Console.WriteLine("Open URL " + url);
}

public static class Handheld
{
    public static void Vibrate() => Console.WriteLine("Vibrate");
}

public static class ScreenCapture
{
    public static void CaptureScreenshot(string filename) => Console.WriteLine("Screenshot " + filename);
}
