// Stand-in for the Unity engine (renderer and sound device included): not Unity, only the members that the
// scripts, the example and the tests call. What a player would see or hear is printed, one line each.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destruido;
    static bool Nulo(Object o) => ReferenceEquals(o, null) || o.destruido;
    public static bool operator ==(Object a, Object b) => Nulo(a) ? Nulo(b) : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);
    public override bool Equals(object o) => this == o as Object;
    public override int GetHashCode() => base.GetHashCode();
    /// <summary>
    /// Only GameObjects are accepted here: a Component argument fails the cast, while Unity's
    /// Destroy removes just that component.
    /// </summary>
    public static void Destroy(Object obj) => Motor.porDestruir.Add((GameObject)obj);
    /// <summary>
    /// Rotation is ignored, children are not copied, and component fields are copied shallowly, so
    /// lists are shared with the original; Unity clones the whole hierarchy and copies serialized
    /// fields.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var g = new GameObject(original.name + "(Clone)") { tag = original.tag };
        foreach (var c in original.comps.Skip(1))
        {
            var copia = (Component)c.MemberwiseClone();
            copia.gameObject = g;
            g.comps.Add(copia);
        }
        g.transform.position = position;
        Motor.escena.Add(g);
        return g;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { internal bool despierto, iniciado; }

public class GameObject : Object
{
    public string tag = "Untagged";
    public Transform transform;
    internal List<Component> comps = new();
    bool activo = true;
    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
    }
    public bool activeInHierarchy => activo && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
    public void SetActive(bool value) => activo = value;
    public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        comps.Add(c);
        return c;
    }
    public static GameObject Find(string name) => Motor.escena.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
}

public class Transform : Component
{
    Transform padre;
    public Vector3 localPosition;
    public Quaternion rotation;
    public Vector3 position
    {
        get => padre == null ? localPosition : padre.position + localPosition;
        set => localPosition = padre == null ? value : value - padre.position;
    }
    public Transform parent
    {
        get => padre;
        set { var p = position; padre = value; position = p; }
    }
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
}

public record struct Color(float r, float g, float b)
{
    public static Color red = new(1, 0, 0), blue = new(0, 0, 1), cyan = new(0, 1, 1), green = new(0, 1, 0);
}

public class Collider2D : Component { public Vector3 size; }

public class Sprite : Object { }
public class AudioClip : Object { }
public struct Quaternion { }

public class AudioSource : Component
{
    public void PlayOneShot(AudioClip clip, float volumeScale = 1) => Console.WriteLine($"suena {clip.name} {volumeScale}");
}

public class Camera : Component
{
    public static Camera main => Motor.escena.Find(g => g.tag == "MainCamera")?.GetComponent<Camera>();
}

public class Animator : Component
{
    Dictionary<string, bool> valores = new();
    public bool GetBool(string name) => valores.GetValueOrDefault(name);
    public void SetBool(string name, bool value)
    {
        if (GetBool(name) != value) Console.WriteLine($"{gameObject.name}: {name} = {value}");
        valores[name] = value;
    }
}

public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
/// <summary>
/// RequireComponent adds nothing here; in Unity, adding the script also adds the required
/// component.
/// </summary>
public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

public enum KeyCode { Space, UpArrow, LeftArrow, DownArrow, RightArrow }

public static class Input
{
    public static bool GetKey(KeyCode key) => Motor.tecla == key || Motor.sostenida == key;
    public static bool GetKeyDown(KeyCode key) => Motor.tecla == key;
}

/// <summary>
/// Every frame lasts a fixed 0.02 s; Unity's deltaTime changes from frame to frame.
/// </summary>
public static class Time { public static float deltaTime = 0.02f; }
public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }

public static class Application
{
    public static void Quit()
    {
        Console.WriteLine("Application.Quit");
        Motor.salir = true;
    }
}

// Lo que el anfitrion mueve: la escena, los cuadros, la tecla del cuadro, la tecla sostenida y la carga de escenas.
public static class Motor
{
    public static List<GameObject> escena = new();
    public static Action<string> construir;
    public static KeyCode? tecla, sostenida;
    public static bool salir;
    internal static string pendiente;
    internal static List<GameObject> porDestruir = new();
    static HashSet<(Collider2D, Collider2D)> toques = new();

    static void Llamar(Component c, string metodo, params object[] args) =>
        c.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);

    static List<MonoBehaviour> Scripts() =>
        escena.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToList();

    static void Despertar()
    {
        foreach (var m in Scripts().Where(m => !m.despierto)) { m.despierto = true; Llamar(m, "Awake"); }
    }

    public static void Frame()
    {
        Despertar();
        foreach (var m in Scripts().Where(m => !m.iniciado)) { m.iniciado = true; Llamar(m, "Start"); }
        foreach (var m in Scripts()) Llamar(m, "Update");
        // Every overlapping pair of boxes gets the trigger calls here, checked after Update, with
        // no Rigidbody2D or trigger flag needed; Unity needs a Rigidbody2D and a trigger collider
        // in the pair.
        var cajas = escena.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Collider2D>()).Where(c => c != null).ToList();
        var ahora = new HashSet<(Collider2D, Collider2D)>();
        for (int i = 0; i < cajas.Count; i++)
            for (int j = i + 1; j < cajas.Count; j++)
                if (Tocan(cajas[i], cajas[j])) ahora.Add((cajas[i], cajas[j]));
        Avisar(ahora.Except(toques).ToList(), "OnTriggerEnter2D");
        Avisar(toques.Except(ahora).ToList(), "OnTriggerExit2D");
        toques = ahora;
        foreach (var g in porDestruir) Quitar(g);
        porDestruir.Clear();
        tecla = null;
        if (pendiente != null) Cargar(pendiente);
    }

    static bool Tocan(Collider2D a, Collider2D b)
    {
        var d = a.transform.position - b.transform.position;
        return Math.Abs(d.x) * 2 < a.size.x + b.size.x && Math.Abs(d.y) * 2 < a.size.y + b.size.y;
    }

    static void Avisar(List<(Collider2D, Collider2D)> pares, string metodo)
    {
        foreach (var (a, b) in pares)
            foreach (var (x, y) in new[] { (a, b), (b, a) })
                foreach (var m in x.gameObject.comps.OfType<MonoBehaviour>()) Llamar(m, metodo, y);
    }

    static bool Bajo(Transform t, Transform p) => t != null && (t == p || Bajo(t.parent, p));

    static void Quitar(GameObject g)
    {
        foreach (var h in escena.Where(h => Bajo(h.transform, g.transform)).ToList())
        {
            h.destruido = true;
            h.comps.ForEach(c => c.destruido = true);
            escena.Remove(h);
        }
    }

    public static void Cargar(string nombre)
    {
        pendiente = null;
        foreach (var g in escena.ToList()) Quitar(g);
        toques.Clear();
        Console.WriteLine("escena " + nombre);
        construir(nombre);
        Despertar();
    }
}
