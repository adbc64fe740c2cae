// A stand-in for the Unity engine: the members the game calls, a plain frame loop, no physics, no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object { }
public record Sprite(string name);
public record AudioClip(string name);
public record WaitForSeconds(float seconds);

public class GameObject : Object
{
    public static List<GameObject> all = new();
    public string tag;
    public bool activeInHierarchy = true;
    public Transform transform;
    internal List<Component> components = new();

    public GameObject(string name)
    {
        transform = AddComponent<Transform>();
        all.Add(this);
    }
    public void SetActive(bool value) => activeInHierarchy = value;
    public bool CompareTag(string other) => tag == other;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        Engine.Call(component, "Awake");
        return component;
    }
    /// <summary>
    /// A method no component has is ignored here. Unity's default SendMessage logs an error when
    /// nothing receives it.
    /// </summary>
    public void SendMessage(string method, object value) => components.ToList().ForEach(c => Engine.Call(c, method, value));
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public bool CompareTag(string tag) => gameObject.CompareTag(tag);
}
public class MonoBehaviour : Component
{
    internal bool started;
    public void StartCoroutine(IEnumerator routine) => Engine.Step(routine);
}
public class Transform : Component
{
    public Vector3 position;
    /// <summary>
    /// This stub's up is always (0, 1). In Unity it follows the object's rotation.
    /// </summary>
    public Vector3 up => new Vector3(0, 1);
}
public class Collider2D : Component { }
public record Collision2D(GameObject gameObject);
public class Animator : Component
{
    public int triggers;
    public void SetTrigger(string name) => triggers++;
}
public class AudioSource : Component
{
    public AudioClip clip;
    public bool isPlaying;
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}

public enum ForceMode2D { Force, Impulse }
public class Rigidbody2D : Component
{
    public bool simulated = true;
    public Vector3 velocity;
    public float angularVelocity;
    public void AddForce(Vector3 force, ForceMode2D mode = ForceMode2D.Force)
    {
        // Mass is ignored here. Unity divides the force by the body's mass.
        velocity = velocity + force * (simulated ? (mode == ForceMode2D.Impulse ? 1f : Time.deltaTime) : 0f);
    }
}

public record struct Vector2(float x, float y)
{
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
}
public record struct Vector3(float x, float y)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1f;
    public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k);
}

// The start sets what is pressed.
public static class Input
{
    public static string button;
    public static float axis;
    public static bool GetButtonDown(string name) => button == name;
    /// <summary>
    /// Here GetButtonDown and GetButton are both true on every frame the button is set. Unity's
    /// GetButtonDown is true only on the frame of the press.
    /// </summary>
    public static bool GetButton(string name) => GetButtonDown(name);
    public static float GetAxis(string name) => button == name ? axis : 0f;
}
public static class Time { public static float time, deltaTime = 0.02f; }
public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }
public static class Application { public static Action quitting; public static void Quit() => quitting?.Invoke(); }

// A file in the current folder, a key=value a line.
public static class PlayerPrefs
{
    const string path = "PlayerPrefs.txt";
    public static float GetFloat(string key) =>
        float.Parse((File.Exists(path) ? File.ReadLines(path) : []).Select(l => l.Split('=')).LastOrDefault(p => p[0] == key)?[1] ?? "0");
    public static void SetFloat(string key, float value) => File.AppendAllLines(path, [key + "=" + value]);
    public static void DeleteAll() => File.Delete(path);
}

public static class Engine
{
    internal static Dictionary<IEnumerator, float> routines = new();

    internal static void Call(object target, string method, params object[] args) =>
        target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.Invoke(target, args);
    internal static void Step(IEnumerator routine)
    {
        routines.Remove(routine);
        if (routine.MoveNext())
        {
            routines[routine] = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f);
        }
    }
    public static void Frame()
    {
        var behaviours = GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
        foreach (var b in behaviours.Where(b => !b.started))
        {
            b.started = true;
            Call(b, "Start");
        }
        behaviours.ForEach(b => Call(b, "FixedUpdate"));
        behaviours.ForEach(b => Call(b, "Update"));
        routines.Where(r => r.Value <= Time.time).Select(r => r.Key).ToList().ForEach(Step);
        behaviours.ForEach(b => Call(b, "LateUpdate"));
        Time.time += Time.deltaTime;
    }
}
