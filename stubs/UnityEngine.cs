// Stand-in for the Unity engine: only the members that the scripts call, with the plain behaviour
// their jobs need. What a player would see or hear is printed, one line each.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine;

public class Object
{
    public string name;

    /// <summary>
    /// True for any object that is not null; Unity's operator also gives false for a destroyed
    /// object.
    /// </summary>
    public static implicit operator bool(Object o) => o != null;
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public Transform transform;
    internal List<Component> components = new();

    public GameObject(string name, bool active = true) {
        this.name = name;
        this.active = active;
        this.transform = this.AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new() {
        T component = new T { gameObject = this, name = this.name };
        this.components.Add(component);
        return component;
    }

    internal T GetComponent<T>() => this.components.OfType<T>().FirstOrDefault();

    public bool active { get; private set; }
    public GameObject gameObject => this;
    public Camera camera => this.GetComponent<Camera>();

    public void SetActive(bool value) {
        if (value != this.active) {
            Console.WriteLine(this.name + (value ? " shown" : " hidden"));
        }
        this.active = value;
    }

    /// <summary>
    /// A tag that no shown object carries gives null here, while Unity throws for a tag not defined
    /// in the project.
    /// </summary>
    public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.active && o.tag == tag);
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => this.gameObject.transform;
    public AudioSource audio => this.gameObject.GetComponent<AudioSource>();
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;

    /// <summary>
    /// Runs the routine to its first yield at once, as Unity does, but returns nothing where Unity
    /// returns a Coroutine.
    /// </summary>
    public void StartCoroutine_Auto(IEnumerator routine) => Engine.Step(routine);
}

public class Transform : Component
{
    public Vector3 position;
    internal Quaternion rotation = Quaternion.Euler(0, 0, 0);

    public Vector3 eulerAngles {
        get {
            Vector3 f = this.rotation * Vector3.forward, u = this.rotation * new Vector3(0, 1, 0), r = this.rotation * new Vector3(1, 0, 0);
            return new Vector3(Degrees(MathF.Asin(Math.Clamp(-f.y, -1, 1))), Degrees(MathF.Atan2(f.x, f.z)), Degrees(MathF.Atan2(r.y, u.y)));
        }
    }

    public void Rotate(Vector3 eulers) => this.rotation = this.rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);

    public void LookAt(Vector3 point) {
        Vector3 d = point - this.position;
        this.rotation = Quaternion.Euler(Degrees(-MathF.Asin(d.y / d.magnitude)), Degrees(MathF.Atan2(d.x, d.z)), 0);
    }

    static float Degrees(float radians) => (radians * 180 / MathF.PI + 360) % 360;
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 forward => new Vector3(0, 0, 1);
    internal float magnitude => MathF.Sqrt(Dot(this, this));

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
    internal static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
    internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

    public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", this.x, this.y, this.z);
}

public struct Quaternion
{
    float x, y, z, w;

    Quaternion(float x, float y, float z, float w) => (this.x, this.y, this.z, this.w) = (x, y, z, w);

    static Quaternion AngleAxis(float degrees, Vector3 axis) {
        float half = degrees * MathF.PI / 360;
        return new Quaternion(axis.x * MathF.Sin(half), axis.y * MathF.Sin(half), axis.z * MathF.Sin(half), MathF.Cos(half));
    }

    // Turns about z first, then x, then y.
    public static Quaternion Euler(float x, float y, float z) => AngleAxis(y, new Vector3(0, 1, 0)) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, Vector3.forward);

    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
        a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
        a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
        a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

    public static Vector3 operator *(Quaternion q, Vector3 v) {
        Vector3 u = new Vector3(q.x, q.y, q.z), t = Vector3.Cross(u, v) * 2;
        return v + t * q.w + Vector3.Cross(u, t);
    }
}

public static class Mathf
{
    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
}

public static class Random
{
    static System.Random random = new System.Random();

    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
}

public static class Time
{
    public static float deltaTime { get; internal set; }
    public static float timeScale = 1;
}

public static class Screen
{
    /// <summary>
    /// Fixed at 800 by 480 here, where Unity reports the real screen or window size.
    /// </summary>
    public static int width => 800;
    public static int height => 480;
    public static int sleepTimeout;
}

// A perspective camera, 60° high, placed and turned by its transform.
public class Camera : Behaviour
{
    public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.camera;

    public Vector3 ScreenToWorldPoint(Vector3 p) => this.transform.position + this.transform.rotation * View(p);

    public Ray ScreenPointToRay(Vector3 p) => new Ray(this.transform.position, this.transform.rotation * View(new Vector3(p.x, p.y, 1)));

    static Vector3 View(Vector3 p) {
        float h = p.z * MathF.Tan(MathF.PI / 6), w = h * Screen.width / Screen.height;
        return new Vector3((p.x / Screen.width * 2 - 1) * w, (p.y / Screen.height * 2 - 1) * h, p.z);
    }
}

public struct Ray
{
    internal Vector3 origin, direction;

    public Ray(Vector3 origin, Vector3 direction) => (this.origin, this.direction) = (origin, direction / direction.magnitude);
}

public struct RaycastHit
{
    public Collider collider;
}

// A sphere of the given radius around its object.
public class Collider : Component
{
    public float radius = 0.5f;
}

public static class Physics
{
    // Hits the nearest sphere that lies ahead on the ray.
    public static bool Raycast(Ray ray, out RaycastHit hit) {
        hit.collider = Engine.Live<Collider>().Where(c => {
            Vector3 toCenter = c.transform.position - ray.origin;
            float along = Vector3.Dot(toCenter, ray.direction);
            return along > 0 && Vector3.Dot(toCenter, toCenter) - along * along <= c.radius * c.radius;
        }).MinBy(c => (c.transform.position - ray.origin).magnitude);
        return hit.collider != null;
    }
}

public class TextMesh : Component
{
    string shown = "";

    public string text {
        get => this.shown;
        set {
            if (value != this.shown) {
                Console.WriteLine(this.name + ": \"" + value + "\"");
            }
            this.shown = value;
        }
    }
}

public class AudioClip : Object
{
}

public class AudioSource : Behaviour
{
    public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound " + clip.name);
}

public class WaitForSeconds
{
    internal float seconds;

    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public enum KeyCode
{
    Escape
}

// What the start sets for the current frame.
public static class Input
{
    public static HashSet<KeyCode> keys = new();
    public static string button;
    public static Vector3 mousePosition;

    public static bool GetKey(KeyCode key) => keys.Contains(key);
    public static bool GetButtonDown(string buttonName) => button == buttonName;
}

public static class Application
{
    public static int loadedLevel { get; internal set; }

    public static void OpenURL(string url) => Console.WriteLine("open " + url);

    public static void Quit() {
        Console.WriteLine("quit");
        Engine.quit = true;
    }

    public static void LoadLevel(string name) => Engine.pending = Engine.scenes.FindIndex(s => s.name == name);
    public static void LoadLevel(int index) => Engine.pending = index;
}

// Kept in a plain text file, a key=value line each.
public static class PlayerPrefs
{
    public static string path = "PlayerPrefs.txt";

    static Dictionary<string, string> Read() => File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();

    public static int GetInt(string key) => Read().TryGetValue(key, out string v) ? int.Parse(v) : 0;
    public static float GetFloat(string key) => Read().TryGetValue(key, out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : 0;

    /// <summary>
    /// Rewrites the file at once, while Unity keeps the value in memory until PlayerPrefs.Save or
    /// the application quits.
    /// </summary>
    public static void SetInt(string key, int value) {
        Dictionary<string, string> values = Read();
        values[key] = value.ToString();
        File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
    }
}
