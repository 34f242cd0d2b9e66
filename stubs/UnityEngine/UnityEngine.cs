// Stands in for the Unity engine, which can't be had here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public static class Engine
{
    // Start on new components, then Update, on active objects.
    public static void Frame(float deltaTime, Vector3 mousePosition, bool mouseDown)
    {
        (Time.deltaTime, Input.mousePosition, Input.down) = (deltaTime, mousePosition, mouseDown);
        var components = GameObject.all.Where(o => o.activeSelf && !o.destroyed).SelectMany(o => o.components).ToList();
        foreach (var c in components.Where(c => !c.started))
        {
            c.started = true;
            c.Call("Start");
        }
        components.ForEach(c => c.Call("Update"));
        GameObject.all.RemoveAll(o => o.destroyed);
    }
}

public class Object
{
    public string name;

    // At the end of the frame.
    public static void Destroy(GameObject obj) => obj.destroyed = true;

    public static void DontDestroyOnLoad(GameObject target) => target.scene = SceneManager.kept;

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name) { tag = original.tag, transform = { position = position, rotation = rotation } };
        // Copies come out active even from an inactive original, unlike Unity, whose clone keeps
        // the active state.
        original.components.ForEach(c => copy.Add((Component)c.MemberwiseClone()));
        return copy;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    internal bool started;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();

    internal void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
}

public class MonoBehaviour : Component
{
}

public class GameObject : Object
{
    internal static List<GameObject> all = new();
    internal List<Component> components = new();
    internal bool destroyed;
    public string tag;
    public Scene scene = SceneManager.GetActiveScene();
    public bool activeSelf = true;
    public Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        all.Add(this);
    }

    /// <summary>
    /// Only the object's own flag counts here; in Unity an inactive parent also keeps its children
    /// out of Find and updates.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;
    public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
    /// <summary>
    /// Transform is not in the list, so GetComponent&lt;Transform&gt;() gives null, unlike Unity.
    /// </summary>
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    /// <summary>
    /// A missing method is skipped silently, unlike Unity, which logs an error by default.
    /// </summary>
    public void SendMessage(string methodName) => components.ForEach(c => c.Call(methodName));
    public static GameObject Find(string name) => all.FirstOrDefault(o => o.activeSelf && o.name == name);
    /// <summary>
    /// Any tag matches, unlike Unity, which throws for a tag that is not defined.
    /// </summary>
    public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(o => o.activeSelf && o.tag == tag).ToArray();

    internal Component Add(Component component)
    {
        component.gameObject = this;
        components.Add(component);
        // Awake runs even on an inactive object; Unity waits until the object is active.
        component.Call("Awake");
        return component;
    }
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;
    public Transform parent;

    public Transform Find(string name) => GameObject.all.FirstOrDefault(o => o.transform.parent == this && o.name == name)?.transform;
}

// At the origin, looking into the screen; a world unit a pixel.
public class Camera
{
    public static Camera main = new();
    public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    public Ray ScreenPointToRay(Vector3 position) => new() { origin = position, direction = new Vector3(0, 0, 1) };
}

public struct Ray
{
    public Vector3 origin, direction;
}

public class Collider2D : Component
{
    public float radius;
}

public struct RaycastHit2D
{
    public Collider2D collider;
}

public static class Physics2D
{
    // Nothing collides in the stand-in.
    public static void IgnoreLayerCollision(int layer1, int layer2)
    {
    }

    // Rays run into the screen: a hit holds the origin.
    public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) => new()
    {
        collider = GameObject.all.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<Collider2D>()
            .FirstOrDefault(c => (c.transform.position - origin).magnitude <= c.radius)
    };
}

public static class Input
{
    public static Vector3 mousePosition;
    internal static bool down;
    public static bool GetMouseButtonDown(int button) => button == 0 && down;
}

public static class Time
{
    public static float deltaTime;
}

public static class Cursor
{
    public static bool visible = true;
}

public static class Mathf
{
    public const float Infinity = float.PositiveInfinity;
}

public static class Debug
{
    public static void Log(object message) => Console.Error.WriteLine(message);
}

public static class Random
{
    // The root keeps it uniform.
    public static Vector2 insideUnitCircle
    {
        get
        {
            float r = MathF.Sqrt(System.Random.Shared.NextSingle()), angle = MathF.Tau * System.Random.Shared.NextSingle();
            return new(r * MathF.Cos(angle), r * MathF.Sin(angle));
        }
    }
}

public struct Quaternion
{
}

public class SpriteRenderer : Component
{
    public int sortingOrder;
}

// No sound device: it keeps whether it plays.
public class AudioSource : Component
{
    public bool isPlaying;
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
    public static Vector2 operator *(float d, Vector2 a) => a * d;
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    public override string ToString() => $"({x}, {y})";
}

public struct Vector3
{
    public static Vector3 zero;
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
}
