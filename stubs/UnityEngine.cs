// Stand-in for the Unity engine: only what the scripts call and the start needs to run frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static Vector2 zero => new Vector2(0, 0);
    public static Vector2 up => new Vector2(0, 1);
    public static Vector2 down => new Vector2(0, -1);
    public static Vector2 left => new Vector2(-1, 0);
    public static Vector2 right => new Vector2(1, 0);
    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
}

public struct Quaternion
{
    public static Quaternion identity => default;
}

public enum KeyCode { E }

public static class Input
{
    public static Dictionary<string, float> axes = new Dictionary<string, float>();
    public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
    /// <summary>
    /// An unset axis gives 0 in this stub, unlike Unity, which throws for an axis not set up.
    /// </summary>
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    public static bool GetKey(KeyCode key) => keys.Contains(key);
}

public static class Time
{
    /// <summary>
    /// Fixed here, while Unity's value is each frame's real length.
    /// </summary>
    public static float deltaTime => 0.02f;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public class Object
{
    /// <summary>
    /// This stub makes a new object with only the name and position, copying no components and
    /// ignoring rotation, unlike Unity, which clones the whole object.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name);
        copy.transform.position = position;
        return copy;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector3 position;
    public void Translate(Vector3 translation) => position += translation;
}

public class MonoBehaviour : Component { }

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public float rotation;
}

public class Animator : Component
{
    public Dictionary<string, bool> bools = new Dictionary<string, bool>();
    public void SetBool(string name, bool value) => bools[name] = value;
}

public class GameObject
{
    public static List<GameObject> scene = new List<GameObject>();
    static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
    List<Component> components = new List<Component>();
    public string name;
    public Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        scene.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    // Physics runs before Update, as in the engine.
    public static void Frame()
    {
        foreach (var body in scene.SelectMany(o => o.components.OfType<Rigidbody2D>()))
            body.transform.position += body.velocity * Time.deltaTime;
        foreach (var script in scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
        {
            if (started.Add(script))
                Call(script, "Start");
            Call(script, "Update");
        }
    }

    /// <summary>
    /// Only non-public methods are found, so a public Start or Update never runs in this stub,
    /// unlike Unity.
    /// </summary>
    static void Call(MonoBehaviour script, string method) =>
        script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(script, null);
}
