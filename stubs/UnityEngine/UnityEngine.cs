// A stand-in for the Unity engine, which does not run here: no physics simulation, collision
// detection or rendering.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute { }
public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }

public class Object
{
    /// <summary>
    /// This is only a null check; Unity's bool conversion is also false for a destroyed object, so
    /// a destroyed target still tests true in this stub.
    /// </summary>
    public static implicit operator bool(Object obj) => obj != null;

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject copy = new() { tag = original.tag, transform = new() { position = position } };
        copy.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
        copy.components.ForEach(c => c.gameObject = copy);
        Scene.objects.Add(copy);
        return copy;
    }

    /// <summary>
    /// Casts to GameObject, so destroying a component throws InvalidCastException here, while Unity
    /// removes just that component.
    /// </summary>
    public static void Destroy(Object obj, float t) => ((GameObject)obj).destroyAt = Time.time + t;
}

public class GameObject : Object
{
    public string tag;
    public Transform transform = new();
    internal List<Component> components = new();
    internal float? destroyAt;

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new() { gameObject = this };
        components.Add(component);
        return component;
    }

    public void SendMessage(string methodName, object value = null)
    {
        foreach (Component component in components)
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public string tag => gameObject.tag;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { public static void print(object message) => Console.WriteLine(message); }

public class Transform
{
    public Vector3 position;
    /// <summary>
    /// Always (0, 0, 1) in this stub; Unity's forward follows the rotation.
    /// </summary>
    public Vector3 forward => new(0, 0, 1);
}

public class Rigidbody : Component
{
    public Vector3 velocity, angularVelocity;
    public RigidbodyConstraints constraints;

    // As one 0.02 s physics step would at mass 1.
    public void AddForce(Vector3 force) => velocity += force * 0.02f;
    public void AddTorque(Vector3 torque) => angularVelocity += torque * 0.02f;
}

public enum RigidbodyConstraints { None, FreezeAll }
public class Collision { public GameObject gameObject; }

public struct Vector2(float x, float y)
{
    public float x = x, y = y;

    public void Normalize()
    {
        float length = MathF.Sqrt(x * x + y * y);
        this = length < 1e-5f ? new() : new(x / length, y / length);
    }

    public static Vector2 operator -(Vector2 a, Vector2 b) => new(a.x - b.x, a.y - b.y);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

public struct Vector3(float x, float y, float z)
{
    public static readonly Vector3 zero;
    public float x = x, y = y, z = z;

    /// <summary>
    /// A zero vector gives NaN components here, whereas Unity's normalized returns zero for a
    /// vector too short to normalize.
    /// </summary>
    public Vector3 normalized => this * (1 / MathF.Sqrt(x * x + y * y + z * z));

    public static Vector3 operator *(Vector3 v, float d) => new(v.x * d, v.y * d, v.z * d);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public override string ToString() => $"({x}, {y}, {z})";
}

public struct Quaternion { public static readonly Quaternion identity; }
public static class Time { public static float deltaTime, time; }
public static class Screen { public const int width = 800, height = 600; }
public enum KeyCode { S }

public static class Input
{
    public static List<object> pressed = new();
    public static Vector3 mousePosition;

    public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
    public static bool GetButtonDown(string buttonName) => pressed.Contains(buttonName);
}

public static class Random
{
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public static class Scene
{
    public static List<GameObject> objects = new();
    static HashSet<GameObject> started = new();

    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        // Objects made during this frame start in it too.
        for (int i = 0; i < objects.Count; i++)
        {
            if (started.Add(objects[i])) objects[i].SendMessage("Start");
            objects[i].SendMessage("Update");
        }
        foreach (GameObject obj in objects.Where(o => o.destroyAt <= Time.time).ToList())
        {
            obj.SendMessage("OnDestroy");
            objects.Remove(obj);
        }
        Input.pressed.Clear();
    }
}
