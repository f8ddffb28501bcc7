// Plain stand-in of the Unity engine, which can't run here: only the members that src/ calls, and
// Motor, the frame loop that example/Program.cs drives once a frame in place of the engine's player.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public static class Motor {
	public static List<GameObject> escena = new List<GameObject>();
	public static List<string> gui = new List<string>();
	public static bool fin;
	internal static HashSet<KeyCode> teclas, antes;
	internal static string clic;
	internal static bool recargar;
	internal static List<(GameObject objeto, float hora)> porBorrar = new List<(GameObject, float)>();
	static HashSet<(Collider2D, Collider2D)> tocando = new HashSet<(Collider2D, Collider2D)>();
	static Action constructor;

	// A new start of the game: Time from 0, PlayerPrefs read back, and the scene built.
	public static void Cargar(Action construirEscena) {
		constructor = construirEscena;
		Time.time = 0;
		fin = false;
		teclas = new HashSet<KeyCode>();
		PlayerPrefs.Leer();
		Recargar();
	}

	static void Recargar() {
		escena.Clear();
		porBorrar.Clear();
		tocando.Clear();
		recargar = false;
		constructor();
	}

	public static void Cuadro(float dt, IEnumerable<KeyCode> pulsadas, float inclinacion, string boton) {
		antes = teclas;
		teclas = new HashSet<KeyCode>(pulsadas);
		Input.acceleration = new Vector3(inclinacion, 0, 0);
		clic = boton;
		Time.deltaTime = dt;
		Time.time += dt;
		foreach (var s in Scripts().Where(s => !s.iniciado)) {
			s.iniciado = true;
			Llamar(s, "Start");
		}
		var vivos = Scripts();
		foreach (var s in vivos) Llamar(s, "Update");
		var colliders = escena.Select(g => g.GetComponent<Collider2D>()).Where(c => c != null).ToList();
		var ahora = new HashSet<(Collider2D, Collider2D)>();
		for (int i = 0; i < colliders.Count; i++) {
			for (int j = i + 1; j < colliders.Count; j++) {
				Collider2D a = colliders[i], b = colliders[j];
				if (!a.Toca(b)) continue;
				ahora.Add((a, b));
				if (tocando.Contains((a, b))) continue;
				// Every overlapping pair gets OnTriggerEnter2D on both sides, with no isTrigger or
				// Rigidbody2D check; Unity sends trigger messages only when one collider is a
				// trigger and a Rigidbody2D is involved.
				foreach (var c in a.gameObject.componentes.ToList()) Llamar(c, "OnTriggerEnter2D", b);
				foreach (var c in b.gameObject.componentes.ToList()) Llamar(c, "OnTriggerEnter2D", a);
			}
		}
		tocando = ahora;
		gui.Clear();
		foreach (var s in vivos) Llamar(s, "OnGUI");
		var muertos = porBorrar.Where(p => p.hora <= Time.time).Select(p => p.objeto).ToList();
		porBorrar.RemoveAll(p => p.hora <= Time.time);
		escena.RemoveAll(g => muertos.Contains(g) || muertos.Contains(g.transform.parent?.gameObject));
		if (recargar) Recargar();
	}

	static List<MonoBehaviour> Scripts() => escena.SelectMany(g => g.componentes).OfType<MonoBehaviour>().ToList();

	static void Llamar(Component c, string metodo, params object[] argumentos) =>
		c.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, argumentos);
}

public class Object {
	public string name;

	/// <summary>
	/// The rotation argument is ignored, and only the object's own components are copied, not child
	/// objects; Unity clones the whole hierarchy and applies the rotation.
	/// </summary>
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		var prefab = (GameObject)original;
		var copia = new GameObject(prefab.name + "(Clone)") { tag = prefab.tag };
		copia.componentes.AddRange(prefab.componentes.Skip(1).Select(c => c.Copia(copia)));
		copia.transform.position = position;
		return copia;
	}

	/// <summary>
	/// A component passed here throws InvalidCastException, unlike Unity's Destroy, which removes
	/// just that component.
	/// </summary>
	public static void Destroy(Object obj, float t = 0) => Motor.porBorrar.Add(((GameObject)obj, Time.time + t));
}

public class GameObject : Object {
	public string tag = "Untagged";
	internal List<Component> componentes = new List<Component>();

	// A prefab is made with enEscena false: it gets no calls and isn't found, only copied.
	public GameObject(string name, bool enEscena = true) {
		this.name = name;
		AddComponent<Transform>();
		if (enEscena) Motor.escena.Add(this);
	}

	public Transform transform => (Transform)componentes[0];
	public GameObject gameObject => this;

	public T AddComponent<T>() where T : Component, new() {
		var c = new T { gameObject = this };
		componentes.Add(c);
		return c;
	}

	public T GetComponent<T>() => componentes.OfType<T>().FirstOrDefault();

	public static GameObject[] FindGameObjectsWithTag(string tag) => Motor.escena.Where(g => g.tag == tag).ToArray();
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;

	public T GetComponent<T>() => gameObject.GetComponent<T>();

	internal Component Copia(GameObject duenio) {
		var c = (Component)MemberwiseClone();
		c.gameObject = duenio;
		return c;
	}
}

public class MonoBehaviour : Component {
	internal bool iniciado;
}

public class Transform : Component {
	Vector3 local;
	Transform padre;
	public Quaternion rotation;

	// Setting the parent keeps the world position; after that the child follows it.
	public Transform parent {
		get => padre;
		set { var p = position; padre = value; position = p; }
	}

	public Vector3 position {
		get => padre == null ? local : padre.position + local;
		set => local = padre == null ? value : value - padre.position;
	}

	public void Translate(Vector3 translation) => position = position + translation;
	public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
}

public struct Vector3 {
	public float x, y, z;

	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

	public static Vector3 up => new Vector3(0, 1, 0);
	public static Vector3 left => new Vector3(-1, 0, 0);
	public static Vector3 right => new Vector3(1, 0, 0);

	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

	public override string ToString() => FormattableString.Invariant($"({x:0.0}, {y:0.0}, {z:0.0})");
}

public struct Quaternion { }

// Boxes one unit high and ancho wide, centred on the object.
public class Collider2D : Component {
	public float ancho = 1;

	internal bool Toca(Collider2D otro) {
		Vector3 a = transform.position, b = otro.transform.position;
		return Math.Abs(a.x - b.x) < (ancho + otro.ancho) / 2 && Math.Abs(a.y - b.y) < 1;
	}
}

public class AudioSource : Component {
	public void PlayOneShot(AudioClip clip) => Console.WriteLine("suena " + clip.name);
}

public class AudioClip : Object { }
public class Texture : Object { }
public class GUIStyle { }

public struct Rect {
	public Rect(float x, float y, float width, float height) { }
}

public class RequireComponent : Attribute {
	public RequireComponent(Type requiredComponent) { }
}

public enum KeyCode { Space, Escape, Menu, P, LeftArrow, RightArrow }

public static class Input {
	public static Vector3 acceleration;
	public static bool GetKey(KeyCode key) => Motor.teclas.Contains(key);
	public static bool GetKeyDown(KeyCode key) => GetKey(key) && !Motor.antes.Contains(key);
}

public static class Time {
	public static float time, deltaTime;
}

public static class Screen {
	public static int width = 480, height = 640;

	public static void SetResolution(int width, int height, bool fullscreen) {
		Screen.width = width;
		Screen.height = height;
	}
}

public static class Random {
	static System.Random azar = new System.Random();

	public static int Range(int min, int max) => azar.Next(min, max);
}

public static class Debug {
	public static void Log(object message) => Console.WriteLine(message);
}

// Kept in memory across reloads; a file in the working folder carries it from one run to the next.
public static class PlayerPrefs {
	const string archivo = "PlayerPrefs.txt";
	static Dictionary<string, int> valores;

	internal static void Leer() => valores = File.Exists(archivo)
		? File.ReadAllLines(archivo).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
		: new Dictionary<string, int>();

	public static bool HasKey(string key) => valores.ContainsKey(key);
	/// <summary>
	/// A key that was never set throws KeyNotFoundException here, unlike Unity, which returns 0.
	/// </summary>
	public static int GetInt(string key) => valores[key];
	public static void SetInt(string key, int value) => valores[key] = value;
	public static void Save() => File.WriteAllLines(archivo, valores.Select(p => p.Key + "=" + p.Value));
}

public static class Application {
	/// <summary>
	/// This is fixed at 0, while Unity gives the index of the level that is loaded.
	/// </summary>
	public static int loadedLevel => 0;

	public static void LoadLevel(int index) => Motor.recargar = true;

	public static void Quit() {
		PlayerPrefs.Save();
		Motor.fin = true;
	}
}

// Records what a frame draws; a button is clicked when the frame's click names its text or texture.
public static class GUI {
	public static void Label(Rect position, string text, GUIStyle style) => Motor.gui.Add(text);
	public static void Box(Rect position, string text, GUIStyle style) => Motor.gui.Add(text);

	public static bool Button(Rect position, string text, GUIStyle style) {
		Motor.gui.Add("[" + text + "]");
		return Motor.clic == text;
	}

	public static bool Button(Rect position, Texture image) => Button(position, image.name, null);
}

}
