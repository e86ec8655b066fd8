// Stands in for the Unity engine's game objects, their components and the messages sent to scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject clone = new GameObject(original.name) { tag = original.tag };
        clone.transform.position = position;
        Engine.objects.Add(clone);
        foreach (Component component in original.components)
        {
            // The components are shallow copies, so their fields still point at the original's
            // objects; Unity remaps references that point inside the copied hierarchy.
            Component copy = (Component)component.MemberwiseClone();
            copy.gameObject = clone;
            clone.components.Add(copy);
        }
        foreach (Transform child in original.transform.children)
        {
            Instantiate(child.gameObject, child.position - original.transform.position + position, rotation).transform.SetParent(clone.transform);
        }
        return clone;
    }

    public static void Destroy(GameObject obj)
    {
        // Destruction happens at once, whereas Unity delays it to the end of the frame.
        obj.destroyed = true;
        Engine.objects.Remove(obj);
        foreach (Transform child in obj.transform.children)
        {
            Destroy(child.gameObject);
        }
    }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public readonly Transform transform = new();
    internal readonly List<Component> components = new();
    internal bool destroyed;

    public GameObject(string name)
    {
        this.name = name;
        transform.gameObject = this;
    }

    public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public void SendMessage(string methodName, object value = null)
    {
        foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>())
        {
            behaviour.Call(methodName, value);
        }
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;

    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector3 position;
    public Vector3 eulerAngles;
    internal readonly List<Transform> children = new();

    public void SetParent(Transform parent) => parent.children.Add(this);

    /// <summary>
    /// Only the z angle changes, while Unity applies all three axes.
    /// </summary>
    public void Rotate(Vector3 eulers) => eulerAngles.z = (eulerAngles.z + eulers.z + 360f) % 360f;

    public void Translate(Vector3 translation)
    {
        position += translation;
        foreach (Transform child in children)
        {
            child.Translate(translation);
        }
    }
}

public class MonoBehaviour : Component
{
    internal bool started;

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

    internal void Call(string methodName, object value = null)
    {
        MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
    }
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    internal List<Collider2D> contacts = new();

    public void AddForce(Vector2 force, ForceMode2D mode) => velocity = new Vector2(velocity.x + force.x * 0.02f, velocity.y + force.y * 0.02f);
}

public class Collider2D : Component
{
    public Vector2 size;

    internal float top => transform.position.y + size.y / 2f;

    internal bool Overlaps(Collider2D other, float margin)
    {
        Vector3 a = transform.position, b = other.transform.position;
        return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2f + margin
            && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2f + margin;
    }
}

public class Collision2D
{
    public Collider2D collider;
}

public class Animator : Component
{
    public string state;

    public void Play(string stateName) => state = stateName;
}
