// A plain stand-in for the Unity engine, written from what the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    public override string ToString() => name;

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var clone = Instantiate(original, null);
        clone.transform.position = position;
        clone.transform.rotation = rotation;
        return clone;
    }

    public static GameObject Instantiate(GameObject original, Transform parent)
    {
        var clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
        // Components are copied shallowly and child objects are not cloned, unlike Unity, which
        // copies the whole hierarchy.
        clone.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
        clone.components.ForEach(c => c.gameObject = clone);
        clone.transform.parent = parent;
        return clone;
    }

    public static void Destroy(GameObject obj) => obj.destroyed = true;
}

public class GameObject : Object
{
    public string tag;
    public List<Component> components = new();
    internal bool destroyed;

    public GameObject(string name)
    {
        this.name = name;
        AddComponent<Transform>();
        Engine.scene.Add(this);
    }

    public Transform transform => GetComponent<Transform>();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public bool CompareTag(string tag) => this.tag == tag;

    public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.Find(o => o.CompareTag(tag));
}

public class Component : Object
{
    public GameObject gameObject;
    internal bool awake;

    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    public bool CompareTag(string tag) => gameObject.CompareTag(tag);

    internal void Send(string message, params object[] args)
    {
        if ((this as Behaviour)?.enabled != false)
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    }
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    public void StartCoroutine(IEnumerator routine) => Engine.Run(new Routine(this, routine, 0));

    /// <summary>
    /// This also cancels pending Invoke calls, which run as routines here. In Unity,
    /// StopAllCoroutines leaves Invoke calls alone.
    /// </summary>
    public void StopAllCoroutines() => Engine.routines.RemoveAll(r => r.owner == this);

    public void Invoke(string methodName, float time) => Engine.Run(new Routine(this, Call(methodName, time), 0));

    IEnumerator Call(string methodName, float time)
    {
        yield return new WaitForSeconds(time);
        Send(methodName);
    }
}

public record WaitForSeconds(float seconds);

record Routine(MonoBehaviour owner, IEnumerator body, float wake);

public static class Engine
{
    public static List<GameObject> scene = new();
    internal static List<Routine> routines = new();
    internal static Action loading;
    static HashSet<(Collider, Collider)> touching = new();

    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        var fresh = Components(false);
        fresh.ForEach(c => { c.awake = true; c.Send("Awake"); });
        fresh.ForEach(c => c.Send("Start"));
        var live = Components(true);
        live.ForEach(c => c.Send("FixedUpdate"));
        Collide(live);
        live.ForEach(c => c.Send("Update"));
        foreach (var routine in routines.ToArray())
            if (routine.wake <= Time.time && routines.Remove(routine))
                Run(routine);
        scene.RemoveAll(o => o.destroyed);
        if (loading != null)
        {
            scene.Clear();
            loading();
            loading = null;
        }
        routines.RemoveAll(r => !scene.Contains(r.owner.gameObject));
    }

    static List<Component> Components(bool awake) => scene.SelectMany(o => o.components).Where(c => c.awake == awake).ToList();

    internal static void Run(Routine routine)
    {
        if (routine.body.MoveNext())
            routines.Add(routine with { wake = Time.time + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0) });
    }

    /// <summary>
    /// Only sphere colliders are tested and no Rigidbody is needed, unlike Unity. Each pair is seen
    /// from both sides, and triggers get OnTriggerStay on every frame but never OnTriggerEnter.
    /// </summary>
    static void Collide(List<Component> live)
    {
        var colliders = live.OfType<SphereCollider>().Where(c => c.enabled).ToList();
        HashSet<(Collider, Collider)> now = new();
        foreach (var a in colliders)
            foreach (var b in colliders)
                if (a.gameObject != b.gameObject && (a.transform.position - b.transform.position).magnitude < a.radius + b.radius)
                {
                    if (a.isTrigger || b.isTrigger)
                        a.gameObject.components.ForEach(c => c.Send("OnTriggerStay", b));
                    else if (now.Add((a, b)) && !touching.Contains((a, b)))
                        a.gameObject.components.ForEach(c => c.Send("OnCollisionEnter", new Collision(b.gameObject)));
                }
        touching = now;
    }
}

public class Transform : Component
{
    public Transform parent;
    public Vector3 localPosition;
    Quaternion localRotation;

    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
        set => localPosition = parent == null ? value : new Quaternion(-parent.rotation.yaw) * (value - parent.position);
    }

    public Quaternion rotation
    {
        // With a parent, the child's own rotation is ignored, unlike Unity, which combines both.
        get => parent == null ? localRotation : parent.rotation;
        set => localRotation = value;
    }

    public void Translate(Vector3 translation) => position += rotation * translation;
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 forward => new Vector3(0, 0, 1);
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : zero;

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * t;

    public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
}

public record struct Quaternion(float yaw)
{
    public static Quaternion LookRotation(Vector3 forward) => new Quaternion(MathF.Atan2(forward.x, forward.z));

    public static Vector3 operator *(Quaternion q, Vector3 v) => new Vector3(v.x * MathF.Cos(q.yaw) + v.z * MathF.Sin(q.yaw), v.y, v.z * MathF.Cos(q.yaw) - v.x * MathF.Sin(q.yaw));
}

public record struct Color(float r, float g, float b);

public record struct Ray(Vector3 origin, Vector3 direction);

public struct RaycastHit
{
    public Vector3 point;
}

public record Collision(GameObject gameObject);

public class Collider : Behaviour
{
    public bool isTrigger;
}

public class SphereCollider : Collider
{
    public float radius = 0.5f;
}

public class Rigidbody : Component
{
    public Vector3 velocity;

    public void MovePosition(Vector3 position) => transform.position = position;

    public void MoveRotation(Quaternion rot) => transform.rotation = rot;
}

public static class Physics
{
    public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
    {
        // Hits only the ground plane y = 0 and ignores maxDistance and layerMask, unlike Unity's
        // scene raycast.
        float distance = -ray.origin.y / ray.direction.y;
        hitInfo = new RaycastHit { point = ray.origin + ray.direction * distance };
        return distance >= 0;
    }
}

public class Camera : Behaviour
{
    public static Camera main => GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();

    /// <summary>
    /// There is no projection, unlike Unity: screen x and y become world x and z offsets from the
    /// camera, and the ray points straight down.
    /// </summary>
    public Ray ScreenPointToRay(Vector3 pos) => new Ray(transform.position + new Vector3(pos.x, 0, pos.y), new Vector3(0, -1, 0));
}

public class Animator : Behaviour
{
    HashSet<string> on;

    public void SetBool(string name, bool value)
    {
        on ??= new();
        if (value ? on.Add(name) : on.Remove(name))
            Console.WriteLine(gameObject.name + " animator: " + name + " = " + value);
    }

    public void SetTrigger(string name) => Console.WriteLine(gameObject.name + " animator: " + name);
}

public class AudioClip : Object
{
}

public class AudioSource : Behaviour
{
    public AudioClip clip;

    public void Play() => Console.WriteLine(gameObject.name + " plays " + clip.name);
}

public class Light : Behaviour
{
    public Color color;
}

public class HideInInspector : Attribute
{
}

public static class Time
{
    public static float time, deltaTime;
}

public static class Input
{
    public static float horizontal, vertical;
    public static bool fire;
    public static Vector3 mousePosition;

    public static float GetAxisRaw(string axisName) => axisName == "Horizontal" ? horizontal : vertical;

    public static bool GetMouseButton(int button) => button == 0 && fire;
}

public static class Mathf
{
    public const float Infinity = float.PositiveInfinity;
}

public static class Random
{
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class PlayerPrefs
{
    /// <summary>
    /// Values live only in memory for this run, unlike Unity, which stores them on disk.
    /// </summary>
    static Dictionary<string, int> values = new();

    public static int GetInt(string key, int defaultValue) => values.GetValueOrDefault(key, defaultValue);

    public static void SetInt(string key, int value) => values[key] = value;
}
