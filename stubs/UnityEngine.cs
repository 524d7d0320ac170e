// Stand-in for the Unity engine (namespace UnityEngine, the Unity 4 API), written from how src/ calls
// it: objects, components and their messages, transforms, time, input, box-only physics, cameras,
// PlayerPrefs and scene loading, plus the few members a host needs to drive it (class Engine).
// Nothing is rendered; sounds and URLs are printed. It is not the engine.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {

	public class Object {

		internal bool destroyed;

		/// <summary>
		/// Only this conversion sees destruction here: a destroyed object still compares unequal to
		/// null with ==, unlike Unity, where == null is true once the object is destroyed.
		/// </summary>
		public static implicit operator bool (Object o)
		{
			return o != null && !o.destroyed;
		}

		/// <summary>
		/// Passing a component throws here on the cast, unlike Unity, which clones the component's
		/// GameObject and returns the matching component.
		/// </summary>
		public static Object Instantiate (Object original)
		{
			GameObject source = (GameObject)original;
			return Instantiate(original, source.transform.position, source.transform.rotation);
		}

		// Copies the object with its children and components; fields that point into the copied
		// tree point at the copies. Behaviours are made anew and keep their public fields only.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject clone = Copy((GameObject)original, null, copies);
			clone.name += "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (Object copy in copies.Values)
			{
				if (!(copy is MonoBehaviour))
					continue;
				foreach (FieldInfo field in copy.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					Object value = field.GetValue(copy) as Object;
					if (value != null && copies.ContainsKey(value))
						field.SetValue(copy, copies[value]);
				}
			}
			if (clone.activeInHierarchy)
				clone.Broadcast("OnEnable");
			return clone;
		}

		static GameObject Copy (GameObject source, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.active = source.active;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			foreach (Component component in source.components)
			{
				if (component is Transform)
					continue;
				Component made;
				if (component is MonoBehaviour)
				{
					made = (Component)System.Activator.CreateInstance(component.GetType());
					foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
						field.SetValue(made, field.GetValue(component));
				}
				else
					made = (Component)component.MemberwiseClone();
				made.owner = copy;
				copy.components.Add(made);
				copies[component] = made;
			}
			foreach (Transform child in source.transform.children)
				Copy(child.gameObject, copy.transform, copies);
			return copy;
		}

		// The object leaves at the end of the frame in which t scaled seconds have passed.
		public static void Destroy (Object obj, float t = 0)
		{
			Engine.doomed.Add(new KeyValuePair<Object, double>(obj, Engine.now + t));
		}
	}

	public sealed class GameObject : Object {

		public string name;
		public string tag = "Untagged";
		public Transform transform;
		internal bool active = true;
		internal List<Component> components = new List<Component>();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.roots.Add(this);
		}

		public bool activeSelf { get { return active; } }

		// False for a prefab template, which stands outside the scene.
		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null ? Engine.roots.Contains(this) : transform.parent.gameObject.activeInHierarchy); }
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			if (was && !value)
				Broadcast("OnDisable");
			active = value;
			if (!was && activeInHierarchy)
				Broadcast("OnEnable");
		}

		/// <summary>
		/// Awake is never called by this stub; Unity calls it on every new behaviour before
		/// OnEnable.
		/// </summary>
		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T();
			component.owner = this;
			components.Add(component);
			if (component is MonoBehaviour && activeInHierarchy)
				Engine.Call(component, "OnEnable", null);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component component in components)
				if (component is T && !component.destroyed)
					return (T)component;
			return null;
		}

		/// <summary>
		/// A missing method is skipped silently; by default Unity's SendMessage logs an error when
		/// no component of the object has the method.
		/// </summary>
		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
				Engine.Call(component, methodName, value);
		}

		internal void Broadcast (string methodName)
		{
			SendMessage(methodName);
			foreach (Transform child in transform.children.ToArray())
				if (child.gameObject.active)
					child.gameObject.Broadcast(methodName);
		}

		public static GameObject Find (string name)
		{
			foreach (GameObject o in Engine.Objects())
				if (o.name == name && o.activeInHierarchy)
					return o;
			return null;
		}
	}

	public class Component : Object {

		internal GameObject owner;
		internal int frame = Engine.frame;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } }
		public string name { get { return owner.name; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T> () where T : Component
		{
			return owner.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {

		internal bool started;

		public static void print (object message)
		{
			Debug.Log(message);
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Resume(this, routine);
		}
	}

	public class WaitForSeconds {

		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Transform : Component {

		internal Transform up;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return up; }
			// Local position, rotation and scale are kept, so the world pose changes on
			// reparenting; Unity's parent setter keeps the world pose and adjusts the local
			// values.
			set
			{
				if (up == null)
					Engine.roots.Remove(gameObject);
				else
					up.children.Remove(this);
				up = value;
				if (up == null)
					Engine.roots.Add(gameObject);
				else
					up.children.Add(this);
			}
		}

		internal N.Vector3 lossyScale
		{
			get { return up == null ? localScale.V : localScale.V * up.lossyScale; }
		}

		public Vector3 position
		{
			get { return up == null ? localPosition : up.position + up.rotation * new Vector3(localPosition.V * up.lossyScale); }
			set { localPosition = up == null ? value : new Vector3((up.rotation.Inverse() * (value - up.position)).V / up.lossyScale); }
		}

		public Quaternion rotation
		{
			get { return up == null ? localRotation : up.rotation * localRotation; }
			set { localRotation = up == null ? value : up.rotation.Inverse() * value; }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.EulerAngles(); }
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void LookAt (Vector3 worldPosition)
		{
			rotation = Quaternion.LookRotation(worldPosition - position);
		}

		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = new Quaternion(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis.V), angle * Mathf.Deg2Rad));
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}

		public Vector3 TransformDirection (Vector3 direction)
		{
			return rotation * direction;
		}

		public int GetChildCount ()
		{
			return children.Count;
		}

		public Transform GetChild (int index)
		{
			return children[index];
		}
	}

	public struct Vector2 {

		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3 (float x, float y) : this(x, y, 0)
		{
		}

		internal Vector3 (N.Vector3 v) : this(v.X, v.Y, v.Z)
		{
		}

		internal N.Vector3 V { get { return new N.Vector3(x, y, z); } }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3(a.V + b.V);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3(a.V - b.V);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3(a.V * d);
		}
	}

	public struct Quaternion {

		internal N.Quaternion q;

		internal Quaternion (N.Quaternion q)
		{
			this.q = q;
		}

		public static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion(a.q * b.q);
		}

		public static Vector3 operator * (Quaternion rotation, Vector3 point)
		{
			return new Vector3(N.Vector3.Transform(point.V, rotation.q));
		}

		internal Quaternion Inverse ()
		{
			return new Quaternion(N.Quaternion.Inverse(q));
		}

		// Unity's order: z, then x, then y, in degrees.
		internal static Quaternion Euler (float x, float y, float z)
		{
			return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
		}

		internal Vector3 EulerAngles ()
		{
			float x = System.MathF.Asin(Mathf.Clamp(-2 * (q.Y * q.Z - q.W * q.X), -1, 1));
			float y = System.MathF.Atan2(2 * (q.X * q.Z + q.W * q.Y), 1 - 2 * (q.X * q.X + q.Y * q.Y));
			float z = System.MathF.Atan2(2 * (q.X * q.Y + q.W * q.Z), 1 - 2 * (q.X * q.X + q.Z * q.Z));
			return new Vector3(Degrees(x), Degrees(y), Degrees(z));
		}

		static float Degrees (float radians)
		{
			return (radians / Mathf.Deg2Rad + 360) % 360;
		}

		// Forward along the direction, up as near the world's up as it can be.
		internal static Quaternion LookRotation (Vector3 forward)
		{
			N.Vector3 z = N.Vector3.Normalize(forward.V);
			N.Vector3 x = N.Vector3.Cross(N.Vector3.UnitY, z);
			x = x.LengthSquared() < 1e-12f ? N.Vector3.UnitX : N.Vector3.Normalize(x);
			N.Vector3 y = N.Vector3.Cross(z, x);
			N.Matrix4x4 m = new N.Matrix4x4(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1);
			return new Quaternion(N.Quaternion.CreateFromRotationMatrix(m));
		}

		internal static Quaternion Slerp (Quaternion a, Quaternion b, float t)
		{
			return new Quaternion(N.Quaternion.Slerp(a.q, b.q, t));
		}
	}

	public static class Mathf {

		public const float Deg2Rad = System.MathF.PI / 180;

		public static float Clamp (float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static float Floor (float f)
		{
			return System.MathF.Floor(f);
		}
	}

	public static class Random {

		/// <summary>
		/// The fixed seed gives the same sequence on every run, unlike Unity, which seeds randomly
		/// at startup.
		/// </summary>
		static System.Random random = new System.Random(1);

		// From min up to but not including max; when min > max, above max up to min.
		public static int Range (int min, int max)
		{
			return min <= max ? random.Next(min, max) : random.Next(max + 1, min + 1);
		}
	}

	public static class Time {

		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Engine.now; } }
		public static float timeSinceLevelLoad { get { return (float)Engine.sinceLoad; } }
	}

	public enum KeyCode { None, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {

		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	// The host sets these fields for each frame; button 0 of the mouse only.
	public static class Input {

		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static bool mouseDown, mouseUp, mouseHeld;
		public static KeyCode key;

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch (int index)
		{
			return touches[index];
		}

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && mouseDown;
		}

		public static bool GetMouseButtonUp (int button)
		{
			return button == 0 && mouseUp;
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return key == Input.key;
		}

		/// <summary>
		/// The button name is ignored and any name gives the held mouse state; Unity reads the
		/// button of that name.
		/// </summary>
		public static bool GetButton (string buttonName)
		{
			return mouseHeld;
		}
	}

	public struct Ray {

		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {

		public Collider collider;

		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public class Collision {

		public Transform transform;
	}

	public class Rigidbody : Component {

		public Vector3 velocity;
	}

	public class Collider : Component {

		public bool isTrigger;

		/// <summary>
		/// Boxes stay aligned with the world axes and centred on the object, whatever its rotation,
		/// unlike Unity's BoxCollider, which turns with its transform and has a centre offset.
		/// </summary>
		internal N.Vector3 Extent ()
		{
			return N.Vector3.Abs(((BoxCollider)this).size.V * transform.lossyScale) / 2;
		}
	}

	public class BoxCollider : Collider {

		public Vector3 size = Vector3.one;
	}

	public static class Physics {

		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		}

		// The nearest active collider whose box the ray enters from outside.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float[] d = { direction.x, direction.y, direction.z };
			float length = System.MathF.Sqrt(d[0] * d[0] + d[1] * d[1] + d[2] * d[2]);
			foreach (Collider collider in Colliders())
			{
				N.Vector3 o = origin.V - collider.transform.position.V, e = collider.Extent();
				float[] from = { o.X, o.Y, o.Z }, half = { e.X, e.Y, e.Z };
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				for (int i = 0; i < 3; i++)
				{
					if (d[i] == 0)
					{
						if (System.MathF.Abs(from[i]) > half[i])
							far = -1;
						continue;
					}
					float t1 = (-half[i] - from[i]) / d[i] * length, t2 = (half[i] - from[i]) / d[i] * length;
					near = System.MathF.Max(near, System.MathF.Min(t1, t2));
					far = System.MathF.Min(far, System.MathF.Max(t1, t2));
				}
				if (near <= far && near >= 0 && near <= distance)
				{
					distance = near;
					hitInfo.collider = collider;
				}
			}
			return hitInfo.collider != null;
		}

		static List<Collider> Colliders ()
		{
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject o in Engine.Objects())
				if (o.activeInHierarchy && o.GetComponent<Collider>() != null)
					colliders.Add(o.GetComponent<Collider>());
			return colliders;
		}

		// Moves the bodies, then tells both sides of each pair that began to overlap.
		internal static void Simulate ()
		{
			// Bodies move by velocity alone, with no gravity and no push-back, so they pass
			// through one another. Only Enter messages are sent, unlike Unity, which also sends
			// Stay and Exit.
			foreach (GameObject o in Engine.Objects())
				if (o.activeInHierarchy && o.rigidbody != null)
					o.transform.position += o.rigidbody.velocity * Time.deltaTime;
			List<Collider> colliders = Colliders();
			HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.owner.rigidbody == null && b.owner.rigidbody == null || !Overlap(a, b))
						continue;
					touching.Add((a, b));
					if (contacts.Contains((a, b)))
						continue;
					if (a.isTrigger || b.isTrigger)
					{
						a.owner.SendMessage("OnTriggerEnter", b);
						b.owner.SendMessage("OnTriggerEnter", a);
					}
					else
					{
						a.owner.SendMessage("OnCollisionEnter", new Collision { transform = b.transform });
						b.owner.SendMessage("OnCollisionEnter", new Collision { transform = a.transform });
					}
				}
			}
			contacts = touching;
		}

		static bool Overlap (Collider a, Collider b)
		{
			N.Vector3 apart = N.Vector3.Abs(a.transform.position.V - b.transform.position.V), reach = a.Extent() + b.Extent();
			return apart.X < reach.X && apart.Y < reach.Y && apart.Z < reach.Z;
		}
	}

	// Orthographic: one pixel is one unit, the screen's centre is the camera's position.
	public class Camera : Component {

		public static Camera main
		{
			get
			{
				foreach (GameObject o in Engine.Objects())
					if (o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>() != null)
						return o.GetComponent<Camera>();
				return null;
			}
		}

		public Ray ScreenPointToRay (Vector3 position)
		{
			Quaternion turn = transform.rotation;
			Vector3 offset = new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, 0);
			return new Ray(transform.position + turn * offset, turn * Vector3.forward);
		}
	}

	public static class Screen {

		/// <summary>
		/// These are fixed values, unlike Unity, which reports the real window size.
		/// </summary>
		public static int width = 960, height = 640;
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application {

		public static string loadedLevelName;
		/// <summary>
		/// This is a fixed value, unlike Unity, which reports the device's actual connection.
		/// </summary>
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		// The scene changes at the end of the frame.
		public static void LoadLevel (string name)
		{
			Engine.level = name;
		}

		public static void Quit ()
		{
			Engine.quit = true;
		}

		public static void OpenURL (string url)
		{
			System.Console.WriteLine("open " + url);
		}
	}

	public static class Debug {

		public static void Log (object message)
		{
			System.Console.WriteLine(message);
		}
	}

	// Kept while the process lives.
	public static class PlayerPrefs {

		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static bool HasKey (string key)
		{
			return prefs.ContainsKey(key);
		}

		public static int GetInt (string key)
		{
			object value;
			return prefs.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static void SetInt (string key, int value)
		{
			prefs[key] = value;
		}

		public static float GetFloat (string key)
		{
			object value;
			return prefs.TryGetValue(key, out value) && value is float ? (float)value : 0;
		}

		public static void SetFloat (string key, float value)
		{
			prefs[key] = value;
		}

		public static void DeleteAll ()
		{
			prefs.Clear();
		}
	}

	public class AudioClip : Object {

		public string name;

		public AudioClip (string name)
		{
			this.name = name;
		}
	}

	// The sound device's stand-in: each call prints a line; Stop prints only what was playing.
	public class AudioSource : Component {

		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
			Say("Play", clip);
		}

		public void Stop ()
		{
			if (isPlaying)
				Say("Stop", clip);
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip clip)
		{
			Say("PlayOneShot", clip);
		}

		void Say (string call, AudioClip played)
		{
			System.Console.WriteLine("sound: " + name + " " + call + " " + played?.name);
		}
	}

	public class ParticleSystem : Component {

		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	public class Renderer : Component {

		internal float alpha = 1;
	}

	public class TextMesh : Component {

		public string text = "";
	}

	public class GUIText : Component {

		public string text = "";
	}

	// The host's side: scene builders, frames and the scene's objects.
	public static class Engine {

		internal static List<GameObject> roots = new List<GameObject>();
		internal static List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		internal static double now, sinceLoad;
		internal static int frame;
		internal static string level;
		public static bool quit;
		static Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
		static List<(MonoBehaviour owner, IEnumerator body, double until, int frame)> routines = new List<(MonoBehaviour, IEnumerator, double, int)>();
		static Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();

		public static void Register (string name, System.Action build)
		{
			scenes[name] = build;
		}

		// Takes a template out of the scene; Instantiate makes live copies of it.
		public static void Prefab (GameObject template)
		{
			roots.Remove(template);
		}

		// Every object of the scene, depth first in scene order.
		public static List<GameObject> Objects ()
		{
			List<GameObject> all = new List<GameObject>();
			foreach (GameObject root in roots)
				Add(root.transform, all);
			return all;
		}

		static void Add (Transform t, List<GameObject> all)
		{
			all.Add(t.gameObject);
			foreach (Transform child in t.children)
				Add(child, all);
		}

		public static void Step (float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			sinceLoad += Time.deltaTime;
			if (Time.timeScale > 0)
				Physics.Simulate();
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject o in Objects())
				foreach (Component component in o.components)
					if (component is MonoBehaviour)
						behaviours.Add((MonoBehaviour)component);
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (!behaviour.started && behaviour.frame < frame && behaviour.gameObject.activeInHierarchy)
				{
					behaviour.started = true;
					Call(behaviour, "Start", null);
				}
			}
			foreach (MonoBehaviour behaviour in behaviours)
				if (behaviour.started && behaviour.gameObject.activeInHierarchy)
					Call(behaviour, "Update", null);
			foreach (var routine in routines.ToArray())
			{
				if (!routine.owner.gameObject.activeInHierarchy)
					routines.Remove(routine);
				else if (routine.frame < frame && now >= routine.until)
				{
					routines.Remove(routine);
					Resume(routine.owner, routine.body);
				}
			}
			foreach (KeyValuePair<Object, double> doom in doomed.ToArray())
			{
				if (doom.Value <= now)
				{
					doomed.Remove(doom);
					Kill(doom.Key);
				}
			}
			if (level != null)
				Load();
		}

		internal static void Resume (MonoBehaviour owner, IEnumerator body)
		{
			if (!body.MoveNext())
				return;
			WaitForSeconds wait = body.Current as WaitForSeconds;
			routines.Add((owner, body, now + (wait == null ? 0 : wait.seconds), frame));
		}

		// Engine messages and SendMessage reach behaviours only, public or private.
		internal static void Call (Component component, string name, object value)
		{
			if (!(component is MonoBehaviour) || component.destroyed)
				return;
			MethodInfo method;
			if (!methods.TryGetValue((component.GetType(), name), out method))
				methods[(component.GetType(), name)] = method = component.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (method == null)
				return;
			try
			{
				method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (TargetInvocationException e)
			{
				System.Console.Error.WriteLine(e.InnerException);
			}
		}

		static void Kill (Object doomedObject)
		{
			if (doomedObject.destroyed)
				return;
			GameObject o = doomedObject as GameObject;
			if (o == null)
			{
				// A destroyed component gets no OnDisable or OnDestroy here, unlike Unity, which
				// sends both to an enabled behaviour.
				Component component = (Component)doomedObject;
				component.destroyed = true;
				component.owner.components.Remove(component);
				return;
			}
			if (o.activeInHierarchy)
			{
				o.Broadcast("OnDisable");
				o.Broadcast("OnDestroy");
			}
			if (o.transform.parent == null)
				roots.Remove(o);
			else
				o.transform.parent.children.Remove(o.transform);
			MarkDestroyed(o);
		}

		static void MarkDestroyed (GameObject o)
		{
			o.destroyed = true;
			foreach (Component component in o.components)
				component.destroyed = true;
			foreach (Transform child in o.transform.children)
				MarkDestroyed(child.gameObject);
		}

		static void Load ()
		{
			string name = level;
			level = null;
			foreach (GameObject root in roots.ToArray())
				Kill(root);
			doomed.Clear();
			routines.Clear();
			sinceLoad = 0;
			Application.loadedLevelName = name;
			System.Action build;
			if (scenes.TryGetValue(name, out build))
				build();
		}
	}
}
