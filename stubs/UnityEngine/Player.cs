// Stand-in for Unity's engine: the player loop and the host's side of it (frames, pointer, keys, clicks, scenes), which Unity's player does itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		public static Func<string, bool> sceneLoader;
		public static bool quitRequested;

		internal static readonly List<Component> components = new List<Component>();
		internal static int frame;
		internal static bool mouseHeld, mouseUp;
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		static readonly List<Action> events = new List<Action>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly List<Tuple<float, MonoBehaviour, string>> invokes = new List<Tuple<float, MonoBehaviour, string>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static GameObject underPointer;

		// One frame: Destroys asked for outside a frame, pending Starts, input events, Update, due Invokes, Destroys.
		public static void Frame()
		{
			DestroyPending();
			bool started;
			do
			{
				started = false;
				foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				{
					if (b.started || !b.on) continue;
					b.started = started = true;
					Send(b, "Start");
				}
			} while (started);
			Action[] given = events.ToArray();
			events.Clear();
			foreach (Action e in given) e();
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
			{
				if (b.started && b.on) Send(b, "Update");
			}
			var due = invokes.Where(i => i.Item1 <= Time.time + 0.0001f).ToList();
			invokes.RemoveAll(due.Contains);
			foreach (var i in due)
			{
				if (!i.Item2.destroyed) Call(i.Item2, i.Item3);
			}
			DestroyPending();
			frame++;
			mouseUp = false;
			keysDown.Clear();
		}

		public static void Run(float seconds)
		{
			for (int n = Mathf.RoundToInt(seconds * 60); n > 0; n--) Frame();
		}

		public static void Press(Vector2 point)
		{
			events.Add(() =>
			{
				mouseHeld = true;
				underPointer = Hit(point);
				if (underPointer != null) Send(underPointer, "OnMouseDown");
			});
		}

		public static void Move(Vector2 point)
		{
			events.Add(() =>
			{
				GameObject hit = Hit(point);
				if (hit == underPointer) return;
				underPointer = hit;
				if (hit != null) Send(hit, "OnMouseEnter");
			});
		}

		public static void Release()
		{
			// Only clears the pointer state; Unity would also send OnMouseUp, and
			// OnMouseUpAsButton, to the object that was pressed, which never happens here.
			events.Add(() => { mouseHeld = false; mouseUp = true; underPointer = null; });
		}

		// What NGUI's camera does on a tap: OnClick to the object's scripts.
		public static void Click(GameObject target)
		{
			events.Add(() => { if (target.activeInHierarchy) Send(target, "OnClick"); });
		}

		public static void Key(KeyCode code)
		{
			events.Add(() => keysDown.Add(code));
		}

		// Destroys every object and restarts time.
		public static void Reset()
		{
			foreach (Component c in components.ToArray())
			{
				if (c.transform.parentT is null) Destroy(c.gameObject);
			}
			DestroyPending();
			components.Clear();
			events.Clear();
			invokes.Clear();
			frame = 0;
			mouseHeld = mouseUp = quitRequested = false;
			underPointer = null;
			keysDown.Clear();
			PlayerPrefs.Forget();
		}

		// The topmost active object under the point with an enabled collider containing it, not on layer 2 (Ignore Raycast).
		static GameObject Hit(Vector2 point)
		{
			// Unlike Unity's hit test, no camera is used, and the collider's offset and the
			// transform's scale and rotation are ignored: the point is checked in world units
			// against half the size around the object's position, and the lowest z wins.
			return components.OfType<BoxCollider2D>().Reverse()
				.Where(c => !c.destroyed && c.enabled && c.gameObject.activeInHierarchy && c.gameObject.layer != 2
					&& Math.Abs(point.x - c.transform.position.x) <= c.size.x / 2 && Math.Abs(point.y - c.transform.position.y) <= c.size.y / 2)
				.OrderBy(c => c.transform.position.z).Select(c => c.gameObject).FirstOrDefault();
		}

		internal static T Attach<T>(GameObject go, T c) where T : Component
		{
			c.go = go;
			go.components.Add(c);
			components.Add(c);
			return c;
		}

		// Awake the first time the object is active, then OnEnable / OnDisable as it turns on or off, through the whole tree.
		internal static void Refresh(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) Wake(c);
			foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject);
		}

		internal static void Wake(Component c)
		{
			if (c.destroyed) return;
			bool active = c.gameObject.activeInHierarchy;
			if (active && !c.awoken)
			{
				c.awoken = true;
				Send(c, "Awake");
			}
			bool on = active && c.awoken && (!(c is Behaviour b) || b.enabled);
			if (on == c.on) return;
			c.on = on;
			Send(c, on ? "OnEnable" : "OnDisable");
		}

		internal static void Invoke(MonoBehaviour target, string method, float seconds)
		{
			invokes.Add(Tuple.Create(Time.time + seconds, target, method));
		}

		internal static void Destroy(Object obj)
		{
			if (!(obj is null) && !toDestroy.Contains(obj)) toDestroy.Add(obj);
		}

		static void DestroyPending()
		{
			while (toDestroy.Count > 0)
			{
				Object obj = toDestroy[0];
				toDestroy.RemoveAt(0);
				if (obj.destroyed) continue;
				GameObject go = obj as GameObject;
				List<Component> doomed = go is null ? new List<Component> { (Component)obj } : Tree(go).SelectMany(g => g.components).ToList();
				foreach (Component c in doomed)
				{
					if (c.on) Send(c, "OnDisable");
					c.on = false;
				}
				foreach (Component c in doomed)
				{
					if (c.awoken) Send(c, "OnDestroy");
					c.destroyed = true;
				}
				if (go is null) continue;
				foreach (GameObject g in Tree(go)) g.destroyed = true;
				if (!(go.transform.parentT is null)) go.transform.parentT.children.Remove(go.transform);
			}
			components.RemoveAll(c => c.destroyed);
		}

		static List<GameObject> Tree(GameObject go)
		{
			var all = new List<GameObject> { go };
			foreach (Transform child in go.transform.children) all.AddRange(Tree(child.gameObject));
			return all;
		}

		static void Send(GameObject go, string message)
		{
			foreach (Component c in go.components.ToArray()) Send(c, message);
		}

		static void Send(Component c, string message)
		{
			if (c is MonoBehaviour) Call(c, message);
		}

		// Calls a script's method by name, whatever its visibility; an exception is logged and the frame goes on.
		static void Call(Component c, string method)
		{
			string key = c.GetType().FullName + "." + method;
			if (!methods.TryGetValue(key, out MethodInfo m))
			{
				for (Type t = c.GetType(); m == null && t != null; t = t.BaseType)
				{
					m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				methods[key] = m;
			}
			if (m == null) return;
			try
			{
				// A message method written as a coroutine returns an IEnumerator that is dropped
				// here, so none of its body runs, whereas Unity starts it as a coroutine.
				m.Invoke(c, null);
			}
			catch (TargetInvocationException e)
			{
				Exception inner = e;
				while (inner is TargetInvocationException && inner.InnerException != null) inner = inner.InnerException;
				Debug.Write(LogType.Exception, inner.ToString());
			}
		}

		// Instantiate: the whole tree of the original, its serialized fields copied, references into the tree pointed at the clone.
		internal static Object Clone(Object original, Action<Transform> place)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject root = CopyTree(source, map);
			root.name = source.name + "(Clone)";
			root.transform.localPosition = source.transform.position;
			foreach (var pair in map)
			{
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			}
			if (place != null) place(root.transform);
			Refresh(root);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { layer = source.layer };
			copy.activeSelf = source.activeSelf;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localEulerAngles = source.transform.localEulerAngles;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (!(c is Transform) && !c.destroyed) map[c] = Attach(copy, (Component)Activator.CreateInstance(c.GetType(), true));
			}
			foreach (Transform child in source.transform.children)
			{
				Transform t = CopyTree(child.gameObject, map).transform;
				t.parentT = copy.transform;
				copy.transform.children.Add(t);
			}
			return copy;
		}

		// Public and [SerializeField] instance fields of the kinds Unity serializes.
		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// IsInitOnly is not checked, so a public readonly field is copied, which
					// Unity's serializer skips.
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsDefined(typeof(NonSerializedAttribute), false) && Serializable(f.FieldType))
					{
						f.SetValue(to, CopyValue(f.GetValue(from), map));
					}
				}
			}
		}

		static bool Serializable(Type t)
		{
			if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			if (typeof(Delegate).IsAssignableFrom(t)) return false;
			// Any value type passes, whereas Unity serializes a custom struct only when it is
			// marked [Serializable].
			return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.IsDefined(typeof(SerializableAttribute), false);
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object counterpart) ? counterpart : o;
			if (value is Array a)
			{
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(CopyValue(item, map));
				return copy;
			}
			if (value == null || value is string || value.GetType().IsValueType) return value;
			object fresh = Activator.CreateInstance(value.GetType(), true);
			CopyFields(value, fresh, map);
			return fresh;
		}
	}
}
