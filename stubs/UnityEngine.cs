// Stand-in for the Unity engine: only the members that src/Scripts calls, and SendMessage for the host.
// A coroutine runs to its end at once, not once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2 { public float x, y; }

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static implicit operator Vector2(Vector3 v) => new Vector2 { x = v.x, y = v.y };
}

public static class Mathf
{
    /// <summary>
    /// Math.Clamp throws when min exceeds max, whereas Unity's Mathf.Clamp does not throw.
    /// </summary>
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    public static float Sin(float f) => MathF.Sin(f);
}

/// <summary>
/// Plain writable fields, so the host and tests can set the frame time; in Unity both are read-only
/// properties.
/// </summary>
public static class Time { public static float deltaTime, time; }
public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

public class GameObject
{
    readonly List<Component> components = new List<Component>();
    public string tag;
    public Transform transform;
    public GameObject() { transform = AddComponent<Transform>(); }
    public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SendMessage(string methodName, object value = null)
    {
        foreach (var c in components)
        {
            var method = c.GetType().GetMethod(methodName, MonoBehaviour.Any);
            // A message that no component takes is skipped silently here, whereas Unity by default
            // logs an error when nothing receives it.
            method?.Invoke(c, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public T GetComponentInChildren<T>() => gameObject.GetComponent<T>(); // no hierarchy here: the object's own
}

public class MonoBehaviour : Component
{
    internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    public void StartCoroutine(IEnumerator routine)
    {
        while (routine.MoveNext())
            if (routine.Current is IEnumerator nested) StartCoroutine(nested);
    }

    public void StartCoroutine(string methodName)
    {
        if (GetType().GetMethod(methodName, Any).Invoke(this, null) is IEnumerator routine) StartCoroutine(routine);
    }
}

public class Transform : Component { public Vector3 position, localScale = new Vector3(1, 1, 1); }
public class Rigidbody2D : Component { public float mass; }
public class SpriteRenderer : Component { public bool flipX; }
public class CanvasGroup : Component { public float alpha; }
public class Collider2D : Component { }
public class PolygonCollider2D : Collider2D { public Vector2[] points; }
public class MeshFilter : Component { public Mesh mesh; }

public class Mesh
{
    public Vector3[] vertices;
    public int vertexCount => vertices.Length;
    public void SetVertices(List<Vector3> inVertices) => vertices = inVertices.ToArray();
}
