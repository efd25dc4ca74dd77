// Stand-in for the Unity engine: the members the scripts call, and the host's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine;

public class SerializeField : Attribute { }
public class CreateAssetMenu : Attribute { }

public static class Engine
{
    public static List<GameObject> objects = new();
    internal static List<Coroutine> coroutines = new();
    static HashSet<MonoBehaviour> started = new();

    static List<MonoBehaviour> Scripts() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        var waiting = coroutines.ToList();
        foreach (var s in Scripts()) if (s && started.Add(s)) s.Call("Start");
        foreach (var s in Scripts()) if (s) s.Call("Update");
        foreach (var c in waiting) if (coroutines.Contains(c) && (c.wait -= deltaTime) <= 0) c.Step();
        foreach (var s in Scripts()) if (s) s.Call("LateUpdate");
        Input.Clear();
    }
}

public class Coroutine
{
    internal MonoBehaviour owner;
    internal IEnumerator routine;
    internal float wait;

    internal void Step()
    {
        // Any yield other than WaitForSeconds, WaitForEndOfFrame included, resumes in the next
        // Frame after Update, whereas Unity resumes WaitForEndOfFrame at the end of the same
        // frame.
        if (routine.MoveNext()) wait = routine.Current is WaitForSeconds w ? w.seconds : 0f;
        else Engine.coroutines.Remove(this);
    }
}

public class WaitForSeconds(float seconds) { internal float seconds = seconds; }
public class WaitForEndOfFrame { }

public class Object
{
    public string name;
    internal bool destroyed;

    /// <summary>
    /// No == overload exists here, so a destroyed object still compares unequal to null and only
    /// this conversion treats it as gone; in Unity a destroyed object also equals null.
    /// </summary>
    public static implicit operator bool(Object o) => o is not null && !o.destroyed;

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        // The copy keeps the original's name, while Unity appends (Clone). Only the original's own
        // components are copied, shallowly, and children are not copied.
        var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer };
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        foreach (var c in original.components.Skip(1)) copy.Add(c.CopyTo(copy));
        return copy;
    }

    public static void Destroy(Object o)
    {
        // Destruction happens at once here, while Unity waits for the end of the frame. A
        // destroyed component also stays in its object's list and is only flagged.
        o.destroyed = true;
        if (o is not GameObject g) return;
        Engine.objects.Remove(g);
        g.components.ForEach(c => c.destroyed = true);
        Engine.coroutines.RemoveAll(c => !c.owner);
    }
}

public class ScriptableObject : Object { }

public class GameObject : Object
{
    internal List<Component> components = new();
    public string tag;
    public int layer;
    public Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new() => (T)Add(new T { gameObject = this });

    internal Component Add(Component c)
    {
        components.Add(c);
        (c as MonoBehaviour)?.Call("Awake");
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SendMessage(string methodName, object value)
    {
        // A method that no script has is skipped silently, whereas Unity's default SendMessage
        // logs an error when nothing receives it.
        foreach (var s in components.OfType<MonoBehaviour>().ToList()) s.Call(methodName, value);
    }

    public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(o => o.tag == tag);
    public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
    internal Component CopyTo(GameObject o) { var c = (Component)MemberwiseClone(); c.gameObject = o; return c; }
}

public class MonoBehaviour : Component
{
    internal object Call(string method, object arg = null)
    {
        var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        return m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
    }

    public void StartCoroutine(IEnumerator routine)
    {
        var c = new Coroutine { owner = this, routine = routine };
        Engine.coroutines.Add(c);
        c.Step();
    }

    public void StartCoroutine(string methodName, object value) => StartCoroutine((IEnumerator)Call(methodName, value));
    public void StopAllCoroutines() => Engine.coroutines.RemoveAll(c => c.owner == this);
}

public class Transform : Component
{
    public Vector3 localPosition, localScale = new(1, 1, 1);
    public Quaternion localRotation = Quaternion.identity;

    public Transform parent
    {
        get;
        set { var p = position; var r = rotation; field = value; position = p; rotation = r; }
    }

    Vector3 TransformPoint(Vector3 p)
    {
        p = localPosition + localRotation * new Vector3(localScale.x * p.x, localScale.y * p.y, localScale.z * p.z);
        return parent == null ? p : parent.TransformPoint(p);
    }

    Vector3 InverseTransformPoint(Vector3 p)
    {
        p = Quaternion.Inverse(localRotation) * ((parent == null ? p : parent.InverseTransformPoint(p)) - localPosition);
        return new(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
    }

    public Vector3 position
    {
        get => parent == null ? localPosition : parent.TransformPoint(localPosition);
        set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
    }

    public Quaternion rotation
    {
        get => parent == null ? localRotation : parent.rotation * localRotation;
        set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
    }

    public Vector3 forward => rotation * Vector3.forward;
    public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    public void LookAt(Vector3 target, Vector3 up) => rotation = Quaternion.LookRotation(target - position, up);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

    public static Vector3 zero => new(0, 0, 0);
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 down => new(0, -1, 0);
    public static Vector3 left => new(-1, 0, 0);
    public static Vector3 right => new(1, 0, 0);
    public static Vector3 forward => new(0, 0, 1);

    public float this[int i] => i == 0 ? x : i == 1 ? y : z;
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator /(Vector3 a, float d) => a * (1 / d);
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);

    internal N.Vector3 N => new(x, y, z);
    internal static Vector3 From(N.Vector3 v) => new(v.X, v.Y, v.Z);
}

public struct Quaternion
{
    internal N.Quaternion q;

    public static Quaternion identity => new() { q = N.Quaternion.Identity };
    public static Quaternion operator *(Quaternion a, Quaternion b) => new() { q = a.q * b.q };
    public static Vector3 operator *(Quaternion a, Vector3 v) => Vector3.From(N.Vector3.Transform(v.N, a.q));
    public static Quaternion Inverse(Quaternion a) => new() { q = N.Quaternion.Inverse(a.q) };

    // A world matrix looks down its -z axis, so it is given -forward.
    public static Quaternion LookRotation(Vector3 forward, Vector3 up) => new() { q = N.Quaternion.CreateFromRotationMatrix(N.Matrix4x4.CreateWorld(default, -forward.N, up.N)) };
}

public struct LayerMask
{
    int value;
    public static implicit operator int(LayerMask m) => m.value;
    public static implicit operator LayerMask(int v) => new() { value = v };
}

public struct Color { public static Color white => new(); }
public static class Time { public static float deltaTime; }
public static class Debug { public static void DrawRay(Vector3 start, Vector3 dir, Color color) { } }

public static class Input
{
    static HashSet<string> down = new(), held = new();
    /// <summary>
    /// Buttons change only through Press and Release. GetButtonDown stays true until the end of the
    /// first Frame that follows the press.
    /// </summary>
    public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
    public static bool GetButton(string buttonName) => held.Contains(buttonName);
    public static void Press(string buttonName) { down.Add(buttonName); held.Add(buttonName); }
    public static void Release(string buttonName) => held.Remove(buttonName);
    internal static void Clear() => down.Clear();
}

public class Collider : Component { public Vector3 size = new(1, 1, 1); }
public class Collision { public GameObject gameObject; }
public class Rigidbody : Component { public bool isKinematic; }
public struct RaycastHit { public Collider collider; }

public static class Physics
{
    // Colliders are axis-aligned boxes.
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
    {
        hitInfo = new();
        foreach (var c in Engine.objects.Where(o => (layerMask & 1 << o.layer) != 0).SelectMany(o => o.components.OfType<Collider>()))
        {
            float near = 0, far = maxDistance;
            for (int i = 0; i < 3; i++)
            {
                float low = c.transform.position[i] - c.size[i] / 2 - origin[i], high = low + c.size[i], d = direction[i];
                if (d == 0) { if (low > 0 || high < 0) far = -1; continue; }
                near = Math.Max(near, Math.Min(low / d, high / d));
                far = Math.Min(far, Math.Max(low / d, high / d));
            }
            if (near <= far) { hitInfo.collider = c; maxDistance = near; }
        }
        return hitInfo.collider != null;
    }
}

public class Animator : Component
{
    Dictionary<string, bool> bools = new();
    public void SetBool(string name, bool value) => bools[name] = value;
    public bool GetBool(string name) => bools.GetValueOrDefault(name);
}

public class Camera : Component
{
    public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

    public Vector3 WorldToScreenPoint(Vector3 position)
    {
        var p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
        float f = 540 / MathF.Tan(MathF.PI / 6); // a 1920 x 1080 screen, 60 degrees high
        return new(960 + p.x / p.z * f, 540 + p.y / p.z * f, p.z);
    }
}
