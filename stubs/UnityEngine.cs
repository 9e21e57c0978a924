// Stand-in for Unity: what the scripts and the start call; no physics or hierarchy.
using System.Reflection;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z)
{
    public static readonly Vector3 zero;
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
}

// Holds Euler angles in [0, 360): enough, as joints turn about z only.
public record struct Quaternion(Vector3 eulerAngles)
{
    public static readonly Quaternion identity;
    public static Quaternion Euler(float x, float y, float z) => new(new(Repeat(x), Repeat(y), Repeat(z)));
    static float Repeat(float angle) => (angle % 360 + 360) % 360;
}

public class Transform
{
    public Vector3 position;
    public Quaternion localRotation;
    public Vector3 localPosition { get => position; set => position = value; }
    public Vector3 localEulerAngles => localRotation.eulerAngles;

    public void Rotate(Vector3 eulers)
    {
        var angles = localEulerAngles + eulers;
        localRotation = Quaternion.Euler(angles.x, angles.y, angles.z);
    }
}

public static class Time
{
    public static float deltaTime;
}

public class GameObject
{
    public string name;
    public Transform transform = new();
    List<MonoBehaviour> components = new();

    public GameObject(string name) => this.name = name;

    public T AddComponent<T>() where T : MonoBehaviour, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    /// <summary>
    /// Unlike Unity, this finds only non-public instance methods and silently passes over
    /// components that lack one; Unity also calls public methods and by default reports an error
    /// when no receiver exists.
    /// </summary>
    public void SendMessage(string methodName, params object[] value)
    {
        foreach (var component in components)
            component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(component, value);
    }
}

public class MonoBehaviour
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Rigidbody : MonoBehaviour
{
    public Vector3 velocity, angularVelocity;
}

public class Collider : MonoBehaviour
{
}
