// Stand-in for the Unity engine's core (UnityEngine.dll): objects, game objects, components, transforms,
// the serializer's defaults and the player loop with its coroutines. Player is the host side: the example
// (in place of Unity's player) builds the scene, feeds the mouse and runs frames through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Example")]
[assembly: InternalsVisibleTo("Tests")]

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		// A Unity object tests false when it is null or destroyed.
		public static implicit operator bool(Object obj)
		{
			return obj is not null && !obj.destroyed;
		}

		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject;
			// Unity instantiates a component by copying its whole GameObject and returning the
			// copy's component. Here, anything but a GameObject is cloned member by member on its
			// own and is added to no GameObject's component list.
			return go != null ? go.Copy() : (Object)original.MemberwiseClone();
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = (GameObject)Instantiate(original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0);
		}

		public static void Destroy(Object obj, float t)
		{
			Player.destroys.Add((obj, Time.time + t));
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, prefab;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Player.objects.Add(this);
		}

		public Transform transform { get; }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal bool inScene { get { return !destroyed && (transform.parent == null ? !prefab : transform.parent.gameObject.inScene); } }

		public void SetActive(bool value)
		{
			// Only the flag changes: unlike Unity, no OnEnable or OnDisable is sent and running
			// coroutines are not stopped.
			active = value;
		}

		public static GameObject Find(string name)
		{
			// Whole names only: unlike Unity, a path with '/' is not split into parent and child
			// names.
			return Player.scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponentInChildren(Type type)
		{
			if (!activeInHierarchy) return null;
			return GetComponent(type) ?? transform.children.Select(c => c.gameObject.GetComponentInChildren(type)).FirstOrDefault(c => c != null);
		}

		public Component AddComponent(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType);
			Serializer.Defaults(c, 0);
			Attach(c);
			c.Awake();
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		// Calls the method on every component that has it; a returned IEnumerator is started as a coroutine,
		// any other returned value is handed back.
		public object SendMessage(string methodName, object value = null)
		{
			object result = null;
			bool found = false;
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length <= 1);
				if (m == null) continue;
				found = true;
				ParameterInfo[] ps = m.GetParameters();
				// Unity's SendMessage returns nothing and passes the value unchanged. Here, a
				// value not already of the parameter's type goes through Convert.ChangeType, so
				// the string "3" reaches an int parameter as 3.
				object[] args = ps.Length == 0 ? new object[0] : new[] { ps[0].ParameterType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, ps[0].ParameterType, CultureInfo.InvariantCulture) };
				object r = Player.Invoke(c, m, args);
				if (r is IEnumerator routine && c is MonoBehaviour mb) mb.StartCoroutine(routine);
				else if (m.ReturnType != typeof(void)) result = r;
			}
			if (!found) Console.WriteLine("SendMessage " + methodName + " has no receiver!");
			return result;
		}

		void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		internal GameObject Copy()
		{
			GameObject go = new GameObject(name + "(Clone)");
			go.active = active;
			go.transform.localPosition = transform.localPosition;
			go.transform.localRotation = transform.localRotation;
			go.transform.localScale = transform.localScale;
			foreach (Component c in components.Where(c => c != transform))
			{
				Component copy = (Component)Instantiate(c);
				if (copy is MonoBehaviour mb) mb.started = false;
				go.Attach(copy);
				copy.Awake();
			}
			foreach (Transform child in transform.children.ToArray())
			{
				Transform t = child.gameObject.Copy().transform;
				t.parentTransform = go.transform;
				go.transform.children.Add(t);
				t.gameObject.name = child.gameObject.name;
			}
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		// Called when the component comes into the scene (added or instantiated).
		internal virtual void Awake()
		{
		}

		// Called each frame before the scripts' Update (physics and navigation).
		internal virtual void FixedStep()
		{
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain property: unlike Unity, setting it sends no OnEnable or OnDisable.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message)
		{
			Console.WriteLine(message);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Player.StartCoroutine(this, routine);
		}

		public void StopAllCoroutines()
		{
			Player.StopCoroutines(this);
		}
	}

	public sealed class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		// Setting the parent keeps the world position and rotation.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		internal Vector3 TransformPoint(Vector3 p)
		{
			p = localRotation * Vector3.Scale(localScale, p) + localPosition;
			return parentTransform == null ? p : parentTransform.TransformPoint(p);
		}

		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			if (parentTransform != null) p = parentTransform.InverseTransformPoint(p);
			p = Quaternion.Inverse(localRotation) * (p - localPosition);
			return new Vector3(Div(p.x, localScale.x), Div(p.y, localScale.y), Div(p.z, localScale.z));
		}

		static float Div(float a, float b)
		{
			return b == 0 ? 0 : a / b;
		}
	}

	public static class Time
	{
		/// <summary>
		/// Unlike Unity's measured frame time, every frame lasts exactly 0.02 s, so after 50 frames
		/// Time.time is 1.00.
		/// </summary>
		public static float deltaTime { get { return Player.step; } }
		public static float time { get { return Player.frameCount * Player.step; } }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max)
		{
		}
	}

	// What Unity's serializer does for a fresh component: public fields of [Serializable] classes get
	// instances, arrays of them get their elements, null arrays become empty and null strings "".
	static class Serializer
	{
		internal static void Defaults(object target, int depth)
		{
			foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.IsNotSerialized || f.IsInitOnly) continue;
				Type t = f.FieldType;
				object value = f.GetValue(target);
				if (t == typeof(string) && value == null)
				{
					f.SetValue(target, "");
				}
				else if (t.IsArray)
				{
					Array array = (Array)value ?? Array.CreateInstance(t.GetElementType(), 0);
					f.SetValue(target, array);
					for (int i = 0; i < array.Length && Plain(t.GetElementType(), depth); i++)
					{
						if (array.GetValue(i) == null) array.SetValue(Create(t.GetElementType(), depth), i);
					}
				}
				else if (value == null && Plain(t, depth))
				{
					f.SetValue(target, Create(t, depth));
				}
			}
		}

		static bool Plain(Type t, int depth)
		{
			return depth < 7 && t.IsClass && (t.Attributes & TypeAttributes.Serializable) != 0 && !typeof(Object).IsAssignableFrom(t);
		}

		static object Create(Type t, int depth)
		{
			object o = Activator.CreateInstance(t);
			Defaults(o, depth + 1);
			return o;
		}
	}

	// The host's side of the engine: the scene, the frame loop, coroutines, timed destroys and the mouse.
	public static class Player
	{
		public const float step = 0.02f;
		public static int frameCount;
		public static bool quit;
		public static GameObject pressed;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
		static readonly List<Routine> routines = new List<Routine>();

		sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public float until;
			public WWW www;
		}

		public static IEnumerable<GameObject> scene { get { return objects.Where(o => o.inScene).ToArray(); } }

		// Starts over: an empty scene at time 0, PlayerPrefs read again from the save folder.
		public static void Reset()
		{
			objects.Clear();
			destroys.Clear();
			routines.Clear();
			frameCount = 0;
			quit = false;
			pressed = null;
			PlayerPrefs.Reset();
		}

		// A GameObject kept out of the scene until it is instantiated.
		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			go.prefab = true;
			return go;
		}

		// The mouse button goes down at a screen point over target (Unity's raycast is the host's choice).
		public static void Press(Vector3 at, GameObject target)
		{
			Input.mousePosition = at;
			Input.mouseButtonDown = true;
			pressed = target;
			// Unlike Unity, which sends OnMouseDown only to an object with a collider under the
			// pointer, the target gets it whatever components it has.
			if (target) target.SendMessage("OnMouseDown");
		}

		public static void Release()
		{
			if (pressed) pressed.SendMessage("OnMouseUp");
			pressed = null;
		}

		public static void Frame()
		{
			if (quit) return;
			frameCount++;
			GameObject[] live = scene.Where(o => o.activeInHierarchy).ToArray();
			foreach (Component c in live.SelectMany(o => o.components.ToArray())) c.FixedStep();
			if (pressed) pressed.SendMessage("OnMouseDrag");
			MonoBehaviour[] behaviours = live.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour mb in behaviours)
			{
				if (!mb.started && Runs(mb))
				{
					mb.started = true;
					// Start and Update are the only script methods Frame calls by name; unlike
					// Unity, scripts' Awake, OnEnable, FixedUpdate and LateUpdate methods get no
					// call here.
					Call(mb, "Start");
				}
			}
			foreach (MonoBehaviour mb in behaviours)
			{
				if (mb.started && Runs(mb)) Call(mb, "Update");
			}
			foreach (Routine r in routines.ToArray())
			{
				// A routine ends only when its owner is destroyed or stopped; unlike Unity, it
				// keeps running while its GameObject is inactive.
				if (!r.owner) routines.Remove(r);
				else if (r.frame < frameCount && Time.time + 1e-4f >= r.until)
				{
					r.www?.Wait();
					if (!Step(r)) routines.Remove(r);
				}
			}
			foreach ((Object obj, float at) d in destroys.ToArray())
			{
				if (d.at > Time.time + 1e-4f) continue;
				destroys.Remove(d);
				Kill(d.obj);
			}
			Input.mouseButtonDown = false;
			Input.anyKey = false;
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / step) && !quit; i++) Frame();
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			if (Step(r)) routines.Add(r);
		}

		// A stopped routine loses its owner and is dropped on the next pass.
		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Routine r in routines) if (r.owner == owner) r.owner = null;
		}

		static bool Step(Routine r)
		{
			try
			{
				if (!r.body.MoveNext()) return false;
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
				return false;
			}
			r.frame = frameCount;
			r.until = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			r.www = r.body.Current as WWW;
			return true;
		}

		static bool Runs(MonoBehaviour mb)
		{
			return mb && mb.enabled && mb.gameObject.activeInHierarchy && mb.gameObject.inScene;
		}

		static void Call(MonoBehaviour mb, string method)
		{
			MethodInfo m = mb.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m == null) return;
			if (Invoke(mb, m, new object[0]) is IEnumerator routine) mb.StartCoroutine(routine);
		}

		// As in Unity, an exception in a script is printed and the game goes on.
		internal static object Invoke(Component c, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException);
				return null;
			}
		}

		static void Kill(Object obj)
		{
			// Unlike Unity, no OnDestroy is sent to the object's scripts.
			obj.destroyed = true;
			if (obj is GameObject go)
			{
				go.transform.parentTransform?.children.Remove(go.transform);
				foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
				objects.Remove(go);
			}
			else if (obj is Component c)
			{
				c.gameObject.components.Remove(c);
			}
		}
	}
}
