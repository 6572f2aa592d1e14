// Stand-in for the Unity engine: the host's frame loop and scenes, and the engine's static services.
using System.Collections;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public static class Engine
{
    public static readonly Dictionary<string, Action> scenes = new();
    public static readonly List<string> loaded = new();
    public static readonly List<GameObject> live = new();
    internal static readonly List<Coroutine> coroutines = new();
    internal static readonly List<(string, LoadSceneMode)> requests = new();
    internal static bool building;

    // Updates, coroutines, the scene loads asked for, then Start for the behaviours that have not started.
    public static void Frame()
    {
        foreach (var b in Behaviours()) if (b.started && b.enabled && !b.dead) Send(b, "Update");
        foreach (var c in coroutines.ToList()) if (!c.owner.dead && (c.waiting == null || c.waiting.done)) c.Step();
        coroutines.RemoveAll(c => c.done || c.owner.dead);
        // Each frame adds a fixed 1/60 second scaled by timeScale, while Unity advances time by
        // the real frame duration.
        Time.time += Time.timeScale / 60;
        Time.unscaledTime += 1f / 60;
        foreach (var (name, mode) in requests.ToList()) Load(name, mode);
        requests.Clear();
        while (Behaviours().FirstOrDefault(b => !b.started && b.enabled) is { } next)
        {
            next.started = true;
            if (Send(next, "Start") is IEnumerator routine) next.StartCoroutine(routine);
        }
    }

    static List<MonoBehaviour> Behaviours() => live.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();

    static void Load(string name, LoadSceneMode mode)
    {
        if (mode == LoadSceneMode.Single)
        {
            foreach (var g in live.ToList()) Object.Destroy(g);
            loaded.Clear();
        }
        loaded.Add(name);
        var first = live.Count;
        building = true;
        scenes[name]();
        building = false;
        foreach (var c in live.Skip(first).SelectMany(g => g.components).ToList()) Awake(c);
    }

    internal static void Awake(Component c)
    {
        Send(c, "Awake");
        if (c is not Behaviour b) return;
        b.awake = true;
        if (b.enabled) Send(b, "OnEnable");
    }

    // Message methods are found by name, private ones too, as Unity does.
    internal static object Send(object target, string message, params object[] args) =>
        target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);
}

public static class Time
{
    public static float time { get; internal set; }
    public static float timeScale = 1;
    internal static float unscaledTime;
}

public enum ScreenOrientation { Portrait }

public static class Screen
{
    public static int width, height;
    public static ScreenOrientation orientation;
}

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public static class Mathf { public static float Sin(float f) => MathF.Sin(f); }

public class Gyroscope
{
    public bool enabled;
    /// <summary>
    /// Here attitude is a plain field changed only by the gyro command, and enabled does nothing;
    /// Unity's attitude is read-only and comes from the device.
    /// </summary>
    public Quaternion attitude = Quaternion.identity;
}

public static class Input { public static readonly Gyroscope gyro = new(); }

public enum CursorLockMode { None, Locked }

public static class Cursor
{
    public static bool visible = true;
    public static CursorLockMode lockState;
}

public class GUIStyle { public int fontSize; }

public class GUISkin { public readonly GUIStyle label = new(); }

public static class GUI { public static readonly GUISkin skin = new(); }

/// <summary>
/// Prints the text, while Unity's GUILayout.Label draws it in the OnGUI layout.
/// </summary>
public static class GUILayout { public static void Label(string text) => Console.WriteLine(text); }

public static class Handheld { public static void Vibrate() => Console.WriteLine("(the phone vibrates)"); }

public static class Physics { public static Vector3 gravity; }

public class RequireComponent(Type type) : Attribute { }
