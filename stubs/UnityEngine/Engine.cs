// Stands in for the Unity engine's player loop, scenes, plain box physics, values, input and GUI (labels kept as text).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public static class Engine
{
    public static readonly Dictionary<string, Func<GameObject[]>> scenes = new();
    public static readonly List<GameObject> objects = new();
    static readonly List<Routine> routines = new();

    record Routine(MonoBehaviour owner, IEnumerator body, float due);

    public static void Run(float seconds)
    {
        for (int frame = Mathf.RoundToInt(seconds * 60f); frame > 0; frame--)
        {
            RunFrame();
        }
    }

    public static void RunFrame()
    {
        float deltaTime = Time.timeScale / 60f;
        Time.time += deltaTime;
        Time.timeSinceLevelLoad += deltaTime;
        Input.NextFrame();
        foreach (MonoBehaviour behaviour in Live<MonoBehaviour>().Where(b => !b.started))
        {
            behaviour.started = true;
            behaviour.Call("Start");
        }
        Send("Update");
        foreach (Routine routine in routines.ToList().Where(r => r.due <= Time.time))
        {
            routines.Remove(routine);
            if (!routine.owner.gameObject.destroyed)
            {
                Resume(routine.owner, routine.body);
            }
        }
        Physics(deltaTime);
        GUI.labels.Clear();
        Send("OnGUI");
    }

    internal static void Resume(MonoBehaviour owner, IEnumerator body)
    {
        if (body.MoveNext())
        {
            // Only WaitForSeconds yields are handled; a yield of null, which Unity treats as
            // waiting one frame, gives a null cast here and then a NullReferenceException.
            routines.Add(new Routine(owner, body, Time.time + ((WaitForSeconds)body.Current).seconds));
        }
    }

    static List<T> Live<T>() => objects.SelectMany(o => o.components.OfType<T>()).ToList();

    static void Send(string methodName)
    {
        foreach (MonoBehaviour behaviour in Live<MonoBehaviour>().Where(b => b.started && !b.gameObject.destroyed))
        {
            behaviour.Call(methodName);
        }
    }

    static void Physics(float deltaTime)
    {
        List<Collider2D> boxes = Live<Collider2D>();
        foreach (Rigidbody2D body in Live<Rigidbody2D>())
        {
            Collider2D box = body.GetComponent<Collider2D>();
            float bottom = box.top - box.size.y;
            body.velocity.y -= 9.81f * deltaTime;
            body.transform.Translate(new Vector3(body.velocity.x * deltaTime, body.velocity.y * deltaTime, 0f));
            List<Collider2D> contacts = new();
            foreach (Collider2D other in boxes.Where(b => !body.gameObject.destroyed && b.gameObject != body.gameObject && b.Overlaps(box, 0.001f)))
            {
                if (other.Overlaps(box, -0.001f) && body.velocity.y <= 0f && bottom >= other.top - 0.01f)
                {
                    body.transform.Translate(new Vector3(0f, other.top + box.size.y - box.top, 0f));
                    body.velocity.y = 0f;
                }
                contacts.Add(other);
                if (!body.contacts.Contains(other))
                {
                    body.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = other });
                }
            }
            body.contacts = contacts;
        }
    }
}

public static class Application
{
    public static string loadedLevelName;

    public static void LoadLevel(string name)
    {
        Engine.objects.ToList().ForEach(Object.Destroy);
        Time.timeSinceLevelLoad = 0f;
        loadedLevelName = name;
        Engine.objects.AddRange(Engine.scenes[name]());
    }
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
}

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
}

public struct Quaternion
{
    public static readonly Quaternion identity = new();
}

public struct Rect
{
    /// <summary>
    /// The arguments are discarded, unlike Unity's Rect, which stores them.
    /// </summary>
    public Rect(float x, float y, float width, float height)
    {
    }
}

public enum KeyCode { None, Space }

public enum TouchPhase { Began }

public enum ForceMode2D { Force }

public struct Touch
{
    public TouchPhase phase;
}

public class WaitForSeconds
{
    internal readonly float seconds;

    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public static class Time
{
    public static float timeScale = 1f, time, timeSinceLevelLoad;
}

public static class Mathf
{
    public static int RoundToInt(float f) => (int)Math.Round(f);
}

public static class Random
{
    static readonly System.Random random = new();

    public static int Range(int min, int max) => random.Next(min, max);
}

public static class PlayerPrefs
{
    static readonly Dictionary<string, int> values = new();

    /// <summary>
    /// Values live only in memory for the life of the process, unlike Unity, which saves them
    /// between runs.
    /// </summary>
    public static int GetInt(string key) => values.GetValueOrDefault(key);

    public static void SetInt(string key, int value) => values[key] = value;

    public static void DeleteAll() => values.Clear();
}

public static class Input
{
    static KeyCode pressed, down;
    static int touches;
    public static int touchCount;

    public static void PressKey(KeyCode key) => pressed = key;

    public static void BeginTouch() => touches = 1;

    public static bool GetKeyDown(KeyCode key) => key == down;

    /// <summary>
    /// The index is ignored and the phase is always Began, whereas Unity throws for an index with
    /// no touch; BeginTouch makes touchCount 1 for the next frame only.
    /// </summary>
    public static Touch GetTouch(int index) => new Touch { phase = TouchPhase.Began };

    internal static void NextFrame()
    {
        (down, pressed, touchCount, touches) = (pressed, KeyCode.None, touches, 0);
    }
}

public static class Screen
{
    public const int width = 800, height = 480;
}

public class GUIStyle
{
    public int fontSize;
}

public static class GUI
{
    public static readonly List<string> labels = new();

    public static void Label(Rect position, string text, GUIStyle style) => labels.Add(text);
}
