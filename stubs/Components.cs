// Stand-in for the Unity engine: the components the game uses, and a plain box physics for a body's moves.
namespace UnityEngine;

public class Sprite : Object { }

public class AudioClip : Object { public float length; }

// Plays for its clip's length in unscaled time; enabled with playOnAwake set, it starts.
public class AudioSource : Behaviour
{
    public AudioClip clip;
    public bool loop;
    public bool playOnAwake = true;
    float? started;

    public bool isPlaying => started is float t && (loop || Time.unscaledTime < t + clip.length);
    public void Play() => started = Time.unscaledTime;
    public void Stop() => started = null;
    void OnEnable() { if (playOnAwake) Play(); }
    void OnDisable() => Stop();
    public override string ToString() => isPlaying ? "AudioSource playing" : "AudioSource stopped";
}

public class Camera : Behaviour
{
    public static Camera main => Engine.live.SelectMany(g => g.GetComponents<Camera>()).FirstOrDefault();
}

public class Light : Behaviour { public float range = 10, intensity = 1; }

public class Animator : Behaviour
{
    readonly Dictionary<string, bool> bools = new();
    public void SetBool(string name, bool value) => bools[name] = value;
    public override string ToString() => string.Join(" ", bools.Select(p => p.Key + "=" + p.Value).Prepend("Animator"));
}

// A box of the given size, centred on its object and never turned.
public class Collider : Component
{
    public Vector3 size = new(1, 1, 1);
    public bool isTrigger;

    internal bool Meets(Collider body, Vector3 at)
    {
        var d = transform.position - at;
        var reach = (size + body.size) * 0.5f;
        return Math.Abs(d.x) < reach.x && Math.Abs(d.y) < reach.y && Math.Abs(d.z) < reach.z;
    }

    internal Vector3 Closest(Vector3 p)
    {
        var c = transform.position;
        var h = size * 0.5f;
        return new(Math.Clamp(p.x, c.x - h.x, c.x + h.x), Math.Clamp(p.y, c.y - h.y, c.y + h.y), Math.Clamp(p.z, c.z - h.z, c.z + h.z));
    }
}

public struct ContactPoint { public Vector3 point; }

public class Collision
{
    public GameObject gameObject;
    public ContactPoint[] contacts;
}

public class Rigidbody : Component
{
    readonly List<Collider> touching = new();
    public Vector3 position => transform.position;

    public Quaternion rotation
    {
        get => transform.rotation;
        set => transform.rotation = value;
    }

    // Triggers let the body through; a solid collider stops it where it was. Each new contact tells both objects once.
    public void MovePosition(Vector3 position)
    {
        var body = GetComponent<Collider>();
        var met = Engine.live.SelectMany(g => g.GetComponents<Collider>()).Where(c => c != body && c.Meets(body, position)).ToList();
        var from = transform.position;
        if (met.All(c => c.isTrigger)) transform.position = position;
        touching.RemoveAll(c => !met.Contains(c));
        foreach (var c in met.Except(touching).ToList())
        {
            touching.Add(c);
            if (c.isTrigger)
            {
                c.gameObject.SendMessage("OnTriggerEnter", body);
                gameObject.SendMessage("OnTriggerEnter", c);
                continue;
            }
            var contacts = new[] { new ContactPoint { point = c.Closest(from) } };
            c.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = gameObject, contacts = contacts });
            gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = c.gameObject, contacts = contacts });
        }
    }
}
