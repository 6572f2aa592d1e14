// Stand-in for the Unity engine: its objects, components, behaviours, coroutines and transforms.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    internal virtual bool dead => false;

    // As in Unity, a destroyed object compares equal to null.
    static bool Null(Object o) => o is null || o.dead;
    public static bool operator ==(Object a, Object b) => Null(a) || Null(b) ? Null(a) && Null(b) : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);

    // Copies the components' public fields; a reference to a part of the prefab points at the clone's part.
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
    {
        var clone = new GameObject(original.name + "(Clone)");
        var own = new Dictionary<object, object> { [original] = clone, [original.transform] = clone.transform };
        foreach (var c in original.components.Skip(1)) own[c] = clone.Attach(c.GetType());
        foreach (var (from, to) in own)
        {
            if (from is not Component) continue;
            foreach (var f in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                var value = f.GetValue(from);
                f.SetValue(to, value != null && own.TryGetValue(value, out var part) ? part : value);
            }
        }
        clone.transform.parent = parent;
        clone.transform.position = position;
        clone.transform.rotation = rotation;
        Engine.live.Add(clone);
        foreach (var c in clone.components.ToList()) Engine.Awake(c);
        return clone;
    }

    public static void Destroy(GameObject obj)
    {
        // Acts at once and sends no OnDisable or OnDestroy; Unity sends both and destroys the
        // object after the current Update loop.
        obj.destroyed = true;
        Engine.live.Remove(obj);
    }
}

// A GameObject made while a scene is built belongs to it; one made outside any scene is a prefab.
public class GameObject : Object
{
    internal bool destroyed;
    internal override bool dead => destroyed;
    internal readonly List<Component> components = new();
    public readonly Transform transform;

    public GameObject(string name, params Type[] components)
    {
        this.name = name;
        transform = (Transform)Attach(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
        if (Engine.building) Engine.live.Add(this);
        // These get Awake only once the scene load finishes, or never for a prefab, while Unity
        // wakes each one as it is added.
        foreach (var type in components.Where(t => t != typeof(RectTransform))) Attach(type);
    }

    internal Component Attach(Type type)
    {
        var c = (Component)Activator.CreateInstance(type);
        c.gameObject = this;
        components.Add(c);
        return c;
    }

    public T AddComponent<T>() where T : Component
    {
        var c = Attach(typeof(T));
        Engine.Awake(c);
        return (T)c;
    }

    public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
    public T[] GetComponents<T>() => components.OfType<T>().ToArray();

    public void SendMessage(string methodName, params object[] args)
    {
        foreach (var b in GetComponents<MonoBehaviour>()) Engine.Send(b, methodName, args);
    }
}

public class Component : Object
{
    public GameObject gameObject;
    internal override bool dead => gameObject.dead;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();

    // The state that show prints: the type and its public value fields.
    public override string ToString() => string.Join(" ", GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
        .Where(f => f.FieldType.IsValueType).Select(f => f.Name + "=" + f.GetValue(this)).Prepend(GetType().Name));
}

public class Behaviour : Component
{
    bool on = true;
    internal bool awake;

    public bool enabled
    {
        get => on;
        set
        {
            if (on == value) return;
            on = value;
            if (awake) Engine.Send(this, value ? "OnEnable" : "OnDisable");
        }
    }
}

public class MonoBehaviour : Behaviour
{
    internal bool started;

    public Coroutine StartCoroutine(IEnumerator routine)
    {
        var c = new Coroutine { owner = this, routine = routine };
        c.Step();
        if (!c.done) Engine.coroutines.Add(c);
        return c;
    }
}

public class Coroutine
{
    internal MonoBehaviour owner;
    internal IEnumerator routine;
    internal Coroutine waiting;
    internal bool done;

    internal void Step()
    {
        // Only a yielded Coroutine is waited on, and any other value resumes on the next frame;
        // Unity also honours delays such as WaitForSeconds.
        if (routine.MoveNext()) waiting = routine.Current as Coroutine;
        else done = true;
    }
}

// A child keeps its place relative to its parent, which doesn't turn it.
public class Transform : Component
{
    /// <summary>
    /// Assigning parent keeps localPosition, so the world position shifts; Unity's parent setter
    /// keeps the world position instead.
    /// </summary>
    public Transform parent;
    public Vector3 localPosition;
    public Quaternion rotation = Quaternion.identity;

    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + localPosition;
        set => localPosition = parent == null ? value : value - parent.position;
    }

    public Vector3 forward => rotation * Vector3.forward;
    public void Translate(float x, float y, float z) => localPosition += rotation * new Vector3(x, y, z);
}

public class RectTransform : Transform { public Vector2 sizeDelta; }
