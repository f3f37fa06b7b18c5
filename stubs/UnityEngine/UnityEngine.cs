// A stand-in for the Unity engine, with what the scripts call: no physics, rendering or sound;
// it keeps the state that the scripts set. AddComponent, SendMessage, PlayerLoop and levelBuilder play a level.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class SerializeField : Attribute {}

public class MonoBehaviour
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public bool enabled = true;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public void Invoke(string methodName, float time) => PlayerLoop.invokes.Add((this, methodName, Time.time + time));
    public static void print(object message) => Console.WriteLine(message);

    internal void Send(string method, params object[] args) {
        // Finds only non-public methods; Unity's messages reach public ones too.
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, args);
    }
}

public class GameObject
{
    public string tag;
    public Transform transform = new();
    List<object> components = new();

    /// <summary>
    /// The argument sets the tag here; in Unity this constructor sets the name and leaves the tag
    /// Untagged.
    /// </summary>
    public GameObject(string tag) => this.tag = tag;

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>(object fields = null) where T : new() {
        T component = new T();
        components.Add(component);
        foreach(PropertyInfo field in fields?.GetType().GetProperties() ?? new PropertyInfo[0]) {
            typeof(T).GetField(field.Name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, field.GetValue(fields));
        }
        if(component is MonoBehaviour script) {
            script.gameObject = this;
            SceneManager.scripts.Add(script);
            script.Send("OnEnable");
        }
        return component;
    }

    public void SendMessage(string method, object value) {
        foreach(MonoBehaviour script in components.OfType<MonoBehaviour>()) {
            script.Send(method, value);
        }
    }
}

public class Collision { public GameObject gameObject; }

public class Transform
{
    public Vector3 position;
    public Vector3 eulerAngles;

    /// <summary>
    /// Sums the angles without wrapping; Unity keeps eulerAngles within 0 to 360.
    /// </summary>
    public void Rotate(float x, float y, float z) => eulerAngles += new Vector3(x, y, z);
}

public class Rigidbody
{
    public bool freezeRotation;
    public Vector3 relativeForce;

    /// <summary>
    /// Only sums the forces and never moves anything; Unity applies the force to the body's
    /// velocity.
    /// </summary>
    public void AddRelativeForce(Vector3 force) => relativeForce += force;
}

public class AudioSource
{
    public AudioClip clip;
    public bool isPlaying;

    public void Stop() => isPlaying = false;

    public void PlayOneShot(AudioClip clip) {
        this.clip = clip;
        isPlaying = true;
    }
}

public class AudioClip { public string name; }

public class ParticleSystem
{
    public bool isPlaying;

    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}

public struct Vector3
{
    public float x, y, z;
    public static Vector3 up => new(0, 1, 0);

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b + a * -1) * t;
    public override string ToString() => $"({x:0.##},{y:0.##},{z:0.##})";
}

public static class Mathf
{
    /// <summary>
    /// For a negative t, % keeps the sign, unlike Unity's PingPong, which wraps t into range first.
    /// </summary>
    public static float PingPong(float t, float length) => length - Math.Abs(t % (2 * length) - length);
}

public static class Time
{
    public static float time;
    public static float fixedDeltaTime = 0.02f;
}

public static class Application
{
    public static bool isQuitting;

    public static void Quit() => isQuitting = true;
}

public static class PlayerLoop
{
    internal static List<(MonoBehaviour script, string method, float time)> invokes = new();

    public static void Frame(IEnumerable<string> keys) {
        Keyboard.heldBefore = Keyboard.held;
        Keyboard.held = new(keys);
        Time.time += Time.fixedDeltaTime;
        foreach(MonoBehaviour script in SceneManager.scripts.ToList()) {
            if(script.enabled) {
                script.Send("FixedUpdate");
                script.Send("Update");
            }
        }
        foreach(var invoke in invokes.Where(invoke => invoke.time <= Time.time).ToList()) {
            if(invokes.Remove(invoke)) {
                invoke.script.Send(invoke.method);
            }
        }
    }
}
