// Stand-in for the Unity engine: what src/ calls and a host needs. Degrees, about z, then x, then y.
using System;
using System.Collections.Generic;
using Numerics = System.Numerics;

namespace UnityEngine;

/// <summary>
/// Only a null reference reads as false here; in Unity a destroyed object does too.
/// </summary>
public class Object
{
    // The engine's test for a missing object.
    public static implicit operator bool(Object o) => (object) o != null;
}

public class GameObject : Object
{
    List<Component> components = new();
    public Transform transform;

    public GameObject()
    {
        transform = AddComponent<Transform>();
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => (T) (object) components.Find(c => c is T);
}

public class Component : Object
{
    public GameObject gameObject;

    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
}

public class AddComponentMenu : Attribute
{
    public AddComponentMenu(string menuName)
    {
    }
}

public class Transform : Component
{
    /// <summary>
    /// Angles are kept as set, so LookAt can leave negative ones; Unity reads eulerAngles back from
    /// a quaternion in 0 to 360.
    /// </summary>
    public Vector3 position, eulerAngles;

    public Vector3 localEulerAngles { get => eulerAngles; set => eulerAngles = value; }

    public Vector3 TransformDirection(Vector3 direction)
    {
        var radians = eulerAngles * Mathf.Deg2Rad;
        return Quaternion.EulerAngles(radians.x, radians.y, radians.z) * direction;
    }

    public void LookAt(Transform target)
    {
        var d = target.position - position;
        var pitch = -MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z));
        eulerAngles = new Vector3(pitch, MathF.Atan2(d.x, d.z), 0f) * (1f / Mathf.Deg2Rad);
    }
}

public class Camera : Component
{
    /// <summary>
    /// A field the host assigns; Unity's Camera.main is a read-only property that finds the camera
    /// tagged MainCamera.
    /// </summary>
    public static Camera main;
}

public class Rigidbody : Component
{
    public Vector3 angularVelocity;

    // Unit inertia.
    public void AddTorque(Vector3 torque)
    {
        // Changes angularVelocity at once, where Unity applies torque during the next physics
        // step.
        angularVelocity = angularVelocity + torque * Time.deltaTime;
    }
}

public class Collider : Component
{
}

public class Renderer : Component
{
    public Material material = new();
}

public class Material
{
    public Vector2 mainTextureOffset;
}

public static class Physics
{
    static HashSet<(Collider, Collider)> ignored = new();

    public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true)
    {
        ignored.Remove((collider1, collider2));
        ignored.Remove((collider2, collider1));
        if (ignore)
        {
            ignored.Add((collider1, collider2));
        }
    }

    public static bool GetIgnoreCollision(Collider collider1, Collider collider2) =>
        ignored.Contains((collider1, collider2)) || ignored.Contains((collider2, collider1));
}

public static class Input
{
    public static Dictionary<string, float> axes = new();

    public static float GetAxis(string axisName) => axes[axisName];
}

public static class Time
{
    public static float time, deltaTime;
}

public static class Mathf
{
    public const float Deg2Rad = 0.017453292f;

    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

    public static float LerpAngle(float a, float b, float t) => Lerp(a, a + ((b - a) % 360f + 540f) % 360f - 180f, t);
}

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }
}

public struct Vector3
{
    public float x, y, z;

    public static Vector3 forward = new Vector3(0f, 0f, 1f);

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion
{
    Numerics.Quaternion value;

    public static Quaternion EulerAngles(float x, float y, float z) =>
        new Quaternion { value = Numerics.Quaternion.CreateFromYawPitchRoll(y, x, z) };

    public static Vector3 operator *(Quaternion rotation, Vector3 point)
    {
        var v = Numerics.Vector3.Transform(new Numerics.Vector3(point.x, point.y, point.z), rotation.value);
        return new Vector3(v.X, v.Y, v.Z);
    }
}
