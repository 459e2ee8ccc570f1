// Stand-in for the Unity engine: the members the scripts call, and Host, which plays the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using static System.Reflection.BindingFlags;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 zero => default;
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float k) => new(a.x * k, a.y * k, a.z * k);
    public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
}

// Euler angles in radians.
public record struct Quaternion(float pitch, float yaw, float roll)
{
    public static Quaternion identity => default;
    public static Quaternion Euler(float x, float y, float z) => new(x * MathF.PI / 180, y * MathF.PI / 180, z * MathF.PI / 180);
}

public record struct Color(float r, float g, float b);

public class Material
{
    public Color color;
}

public static class Time
{
    /// <summary>
    /// This is fixed here, unlike Unity, where deltaTime is the measured length of each frame.
    /// </summary>
    public static float deltaTime = 0.02f;
}

public class Object
{
    internal bool destroyed;

    static bool gone(Object o) => o is null || o.destroyed || o is Component c && c.gameObject.destroyed;
    public static bool operator ==(Object a, Object b) => gone(a) ? gone(b) : (object)a == b;
    public static bool operator !=(Object a, Object b) => !(a == b);

    public static void Destroy(Object obj)
    {
        // Destruction takes effect at once, so == null holds straight away, while Unity delays
        // destruction until after the current Update loop.
        obj.destroyed = true;
        Host.scene.Remove(obj as GameObject);
    }

    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component
    {
        var from = original.gameObject;
        // The copy is always active here, while Unity gives an inactive original an inactive copy.
        var copy = new GameObject { tag = from.tag, components = from.components.Select(c => (Component)c.MemberwiseClone()).ToList() };
        copy.components.ForEach(c => c.gameObject = copy);
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return (T)copy.components[from.components.IndexOf(original)];
    }

    public static T[] FindObjectsOfType<T>() => Host.scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).ToArray();
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public bool CompareTag(string tag) => gameObject.tag == tag;
}

public class MonoBehaviour : Component
{
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;
    public Vector3 forward => new(MathF.Cos(rotation.pitch) * MathF.Sin(rotation.yaw), -MathF.Sin(rotation.pitch), MathF.Cos(rotation.pitch) * MathF.Cos(rotation.yaw));

    public void LookAt(Vector3 target)
    {
        var d = target - position;
        rotation = new(MathF.Atan2(-d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)), MathF.Atan2(d.x, d.z), 0);
    }
}

public class Rigidbody : Component
{
    public Vector3 velocity;
}

public class Renderer : Component
{
    public Material material = new();
}

public class Collider : Component
{
}

public class GameObject : Object
{
    public string tag;
    public bool activeSelf { get; private set; } = true;
    internal bool started;
    internal List<Component> components = new();

    public GameObject()
    {
        AddComponent<Transform>();
        Host.scene.Add(this);
    }

    public Transform transform => (Transform)components[0];
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject FindGameObjectWithTag(string tag) => Host.scene.Find(g => g.activeSelf && g.tag == tag);

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    // Private and inherited methods too.
    public void SendMessage(string methodName, object value = null)
    {
        // A name that no component has is ignored silently, whereas Unity's default options log an
        // error.
        foreach (var c in components.ToArray())
        {
            for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
            {
                var m = t.GetMethod(methodName, Instance | Public | NonPublic | DeclaredOnly);
                if (m != null)
                {
                    m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
                    break;
                }
            }
        }
    }
}

public static class Host
{
    public static List<GameObject> scene = new();

    public static T add<T>(string tag = null, Vector3 position = default) where T : Component, new()
    {
        var g = new GameObject { tag = tag };
        g.AddComponent<Rigidbody>();
        g.AddComponent<Renderer>();
        g.AddComponent<Collider>();
        g.transform.position = position;
        return g.AddComponent<T>();
    }

    public static void trigger(Component to, string message, Component other)
    {
        to.gameObject.SendMessage(message, other.GetComponent<Collider>());
    }

    public static void frame()
    {
        var objects = scene.ToArray();
        foreach (var step in new[] { "Start", "FixedUpdate", "Update", "LateUpdate" })
        {
            foreach (var g in objects.Where(g => !g.destroyed && g.activeSelf && (step == "Start") != g.started))
            {
                g.started = true;
                g.SendMessage(step);
                if (step == "FixedUpdate" && g.GetComponent<Rigidbody>() is Rigidbody rb)
                {
                    // Only velocity moves bodies, with no gravity or collisions, so trigger
                    // messages come only from trigger calls.
                    g.transform.position += rb.velocity * Time.deltaTime;
                }
            }
        }
    }
}
