// Stand-in for the Unity engine (UnityEngine), the host program that runs the game's scripts; it is not rebuilt here.
// It holds only what the scripts call, doing the work a headless engine must do for them to run, and PlayerLoop,
// through which a host builds each scene and drives it one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public string name { get; set; }

		internal virtual bool isDestroyed { get { return destroyed; } }

		/// <summary>
		/// Here only a GameObject is destroyed, together with its components, and it happens at
		/// once; any other object, a component included, is ignored. Unity removes a destroyed
		/// component and delays destruction to the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject gameObject = obj as GameObject;
			if (gameObject == null)
				return;
			gameObject.destroyed = true;
			PlayerLoop.objects.Remove(gameObject);
		}

		/// <summary>
		/// The clone gets new components of the same types, with default field values, plus the
		/// original's layer; Unity also copies the original's serialized field values.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject(source.name + "(Clone)") { layer = source.layer };
			foreach (Component component in source.components.Skip(1))
				clone.AddComponent(component.GetType());
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		static bool IsNull(Object obj)
		{
			return ReferenceEquals(obj, null) || obj.isDestroyed;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent(typeof(Transform));
			PlayerLoop.objects.Add(this);
		}

		public bool active { get; set; } = true;

		public int layer { get; set; }

		public Transform transform { get { return (Transform)components[0]; } }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public static GameObject Find(string name)
		{
			return PlayerLoop.objects.FirstOrDefault(o => o.active && o.name == name);
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			Component component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (method == null)
					continue;
				method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
				received = true;
			}
			if (!received)
				Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		internal override bool isDestroyed { get { return gameObject.destroyed; } }

		public Transform transform { get { return gameObject.transform; } }

		public Renderer renderer { get { return gameObject.renderer; } }

		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }

		public Animation animation { get { return gameObject.GetComponent<Animation>(); } }

		public Collider collider { get { return gameObject.GetComponent<Collider>(); } }

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public void SendMessage(string methodName)
		{
			gameObject.SendMessage(methodName);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public bool useGUILayout { get; set; } = true;

		public static void print(object message)
		{
			Console.Error.WriteLine(message);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			PlayerLoop.StartCoroutine(this, routine);
		}

		internal void Call(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes);
			if (method != null)
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	// No parenting: localPosition is position.
	public class Transform : Component
	{
		public Vector3 position { get; set; }

		public Vector3 localPosition { get { return position; } set { position = value; } }

		public Quaternion rotation { get; set; } = Quaternion.identity;

		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		public void Translate(float x, float y, float z)
		{
			position = position + rotation * new Vector3(x, y, z);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			rotation = rotation * Quaternion.Axis(yAngle, 0, 1, 0) * Quaternion.Axis(xAngle, 1, 0, 0) * Quaternion.Axis(zAngle, 0, 0, 1);
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			// Returns the Camera on the first active object, whatever its tag; Unity looks for an
			// enabled camera tagged MainCamera.
			get { return PlayerLoop.objects.Where(o => o.active).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;

		/// <summary>
		/// Here material and sharedMaterial are one object; in Unity, reading material gives the
		/// renderer its own copy of the shared one.
		/// </summary>
		public Material material { get; set; } = new Material();

		public Material sharedMaterial { get { return material; } set { material = value; } }
	}

	public class Material : Object
	{
		public Color color { get; set; } = new Color(1, 1, 1, 1);

		public Texture mainTexture { get; set; }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class SphereCollider : Collider
	{
		public float radius { get; set; } = 0.5f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }

		public bool loop { get; set; }

		public float volume { get; set; } = 1;

		// Nothing is heard here, so these have no effect.
		public void Play()
		{
		}

		public void Pause()
		{
		}

		public void Stop()
		{
		}
	}

	public class AudioClip : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				if (!states.TryGetValue(name, out state))
					states[name] = state = new AnimationState();
				return state;
			}
		}

		// Nothing is drawn here, so playing a clip has no effect.
		public bool Play(string animation)
		{
			return true;
		}

		public void PlayQueued(string animation)
		{
		}
	}

	public class AnimationState
	{
		public float speed { get; set; } = 1;
	}

	public class ParticleSystem : Component
	{
		public float startSize { get; set; } = 1;

		public bool enableEmission { get; set; } = true;

		/// <summary>
		/// Does nothing here; in Unity, Play starts the particle system.
		/// </summary>
		public void Play()
		{
		}
	}

	public class GUIText : Behaviour
	{
		public string text { get; set; }

		public Material material { get; set; } = new Material();
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		// As in Unity, vectors closer than 1e-5 are equal.
		public static bool operator ==(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f;
		}

		public static bool operator !=(Vector3 a, Vector3 b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Vector3 && this == (Vector3)other;
		}

		public override int GetHashCode()
		{
			return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode();
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Mathf.Clamp(t, 0, 1);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		internal static Quaternion Axis(float degrees, float ax, float ay, float az)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 unless the host sets them; Unity reports the real screen size and
		/// lets scripts only read it.
		/// </summary>
		public static int width { get; set; } = 1280;

		public static int height { get; set; } = 720;
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Ended
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public enum RuntimePlatform
	{
		Android = 11
	}

	public struct Touch
	{
		public Touch(int fingerId, Vector2 position, Vector2 deltaPosition, TouchPhase phase)
		{
			this.fingerId = fingerId;
			this.position = position;
			this.deltaPosition = deltaPosition;
			this.phase = phase;
		}

		public int fingerId { get; }

		public Vector2 position { get; }

		public Vector2 deltaPosition { get; }

		public TouchPhase phase { get; }
	}

	public static class Input
	{
		internal static Touch[] touches = new Touch[0];
		internal static KeyCode[] keys = new KeyCode[0];
		internal static KeyCode[] lastKeys = new KeyCode[0];

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetKey(KeyCode key)
		{
			return keys.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keys.Contains(key) && !lastKeys.Contains(key);
		}

		// As Unity mirrors it, a touch that begins is also mouse button 0 going down.
		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && touches.Any(t => t.phase == TouchPhase.Began);
		}
	}

	public static class Application
	{
		/// <summary>
		/// Always Android here; Unity reports the platform the game actually runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static int loadedLevel { get { return Array.IndexOf(PlayerLoop.scenes, PlayerLoop.scene); } }

		public static void LoadLevel(string name)
		{
			PlayerLoop.nextScene = name;
		}

		public static void LoadLevel(int index)
		{
			LoadLevel(PlayerLoop.scenes[index]);
		}

		public static void OpenURL(string url)
		{
			// Passes the address to the host's urlOpened callback, if any, instead of opening it
			// as Unity does.
			PlayerLoop.urlOpened?.Invoke(url);
		}

		public static void Quit()
		{
			// Only sets PlayerLoop.quit for the host to read; nothing stops, whereas Unity closes
			// the application.
			PlayerLoop.quit = true;
		}
	}

	// Kept in memory; when PLAYERPREFS_FILE names a file, read from it at first use and written to it on each change,
	// one KEY=VALUE a line, a float always with a decimal point or exponent.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;

		static string file { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE"); } }

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (prefs == null)
				{
					prefs = new Dictionary<string, object>();
					if (file != null && System.IO.File.Exists(file))
						foreach (string line in System.IO.File.ReadAllLines(file))
						{
							string[] pair = line.Split('=', 2);
							int i;
							float f;
							if (pair.Length < 2)
								continue;
							if (int.TryParse(pair[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
								prefs[pair[0].Trim()] = i;
							else if (float.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out f))
								prefs[pair[0].Trim()] = f;
						}
				}
				return prefs;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			object value;
			return Prefs.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0)
		{
			object value;
			return Prefs.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value);
		}

		public static void SetFloat(string key, float value)
		{
			Set(key, value);
		}

		public static void DeleteAll()
		{
			Prefs.Clear();
			Set(null, null);
		}

		// The save as sorted KEY=VALUE lines, the file's form.
		public static IEnumerable<string> Lines()
		{
			return Prefs.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + "=" + Format(p.Value));
		}

		static string Format(object value)
		{
			string text = ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
			return value is float && text.IndexOfAny(new[] { '.', 'E' }) < 0 ? text + ".0" : text;
		}

		static void Set(string key, object value)
		{
			if (key != null)
				Prefs[key] = value;
			if (file != null)
				System.IO.File.WriteAllLines(file, Lines());
		}
	}

	// Scaled time: at timeScale 0 neither time nor any WaitForSeconds advances.
	public static class Time
	{
		public static float time { get { return (float)PlayerLoop.clock; } }

		public static float deltaTime { get { return PlayerLoop.frameTime * timeScale; } }

		public static float timeScale { get; set; } = 1;
	}

	// No asset database: each asset is a blank placeholder of the asked type, named after the path, one per path.
	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset;
			if (!assets.TryGetValue(path, out asset))
			{
				asset = systemTypeInstance == typeof(GameObject) ? new GameObject(path) : (Object)Activator.CreateInstance(systemTypeInstance);
				asset.name = path;
				PlayerLoop.objects.Remove(asset as GameObject);
				assets[path] = asset;
			}
			return asset;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	// The host's side of the engine: it hands in a scene builder, starts a scene and plays frames with their input.
	public static class PlayerLoop
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		// Scene names in build order, for LoadLevel by index and loadedLevel.
		public static string[] scenes = new string[0];
		// Called with a scene's name whenever one loads; it creates the scene's objects.
		public static Action<string> buildScene;
		public static Action<string> urlOpened;
		public static bool quit;
		public static string scene;
		public static float frameTime = 1 / 60f;
		internal static double clock;
		internal static string nextScene;
		static int frame;
		static readonly List<Routine> routines = new List<Routine>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double until;
		}

		public static void Start(string name)
		{
			clock = 0;
			frame = 0;
			Time.timeScale = 1;
			quit = false;
			Load(name);
		}

		// One frame: Awake, Start, the physics' callbacks, Update, coroutines; then time moves on and a requested
		// scene change takes effect.
		public static void Frame(Touch[] touches = null, KeyCode[] keys = null, Action physics = null)
		{
			Input.lastKeys = Input.keys;
			Input.touches = touches ?? new Touch[0];
			Input.keys = keys ?? new KeyCode[0];
			// Here Awake waits for the start of the next frame; Unity calls it as soon as an
			// object is created or its scene loads.
			foreach (MonoBehaviour behaviour in Live())
				if (!behaviour.awoken)
				{
					behaviour.awoken = true;
					behaviour.Call("Awake");
				}
			foreach (MonoBehaviour behaviour in Live())
				if (behaviour.enabled && !behaviour.started)
				{
					behaviour.started = true;
					behaviour.Call("Start");
				}
			physics?.Invoke();
			foreach (MonoBehaviour behaviour in Live())
				if (behaviour.enabled && behaviour != null && behaviour.gameObject.active)
					behaviour.Call("Update");
			foreach (Routine routine in routines.ToList())
				if (routine.owner == null || !routine.owner.gameObject.active)
					routines.Remove(routine);
				else if (routine.frame < frame && clock >= routine.until)
					Advance(routine);
			clock += Time.deltaTime;
			frame++;
			if (nextScene != null)
				Load(nextScene);
		}

		static List<MonoBehaviour> Live()
		{
			return objects.Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		// Runs a coroutine to its first yield at once, as Unity does.
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Advance(routine);
		}

		static void Advance(Routine routine)
		{
			if (!routine.body.MoveNext())
			{
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.frame = frame;
			routine.until = clock + (wait == null ? 0 : wait.seconds);
		}

		static void Load(string name)
		{
			foreach (GameObject gameObject in objects)
				gameObject.destroyed = true;
			objects.Clear();
			routines.Clear();
			nextScene = null;
			scene = name;
			buildScene(name);
		}
	}
}
