// Stand-in for Unity's engine: objects, game objects, components and transforms, with Unity's semantics; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull == bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		/// <summary>
		/// Compares references only, so a destroyed object is not Equals(null) here, whereas
		/// Unity's Equals compares the way == does and finds it equal to null.
		/// </summary>
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public static Object Instantiate(Object original) { return Player.Clone(original, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Player.Clone(original, t => { t.position = position; t.localEulerAngles = rotation.eulerAngles; });
		}
		public static void Destroy(Object obj) { Player.Destroy(obj); }
		/// <summary>
		/// Does nothing here, whereas Unity marks the object to survive a scene load.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj) { }
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Player.components.OfType<T>().Where(c => c != null && (c as Component).gameObject.activeInHierarchy).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public int layer;
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = Player.Attach(this, new Transform());
		}

		public bool activeSelf { get { return active; } internal set { active = value; } }
		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parentT is null || transform.parentT.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			Player.Refresh(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = Player.Attach(this, new T());
			Player.Refresh(this);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault(c => !c.destroyed);
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, on;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return GetComponentsInChildren<T>().FirstOrDefault(); }

		// Active objects only: this one first, then its children depth first.
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			var found = new List<T>();
			Collect(transform, found);
			return found.ToArray();
		}

		static void Collect<T>(Transform t, List<T> found) where T : Component
		{
			if (!t.gameObject.activeInHierarchy) return;
			found.AddRange(t.gameObject.components.OfType<T>().Where(c => !c.destroyed));
			foreach (Transform child in t.children) Collect(child, found);
		}
	}

	public class Behaviour : Component
	{
		[SerializeField] bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				Player.Wake(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time) { Player.Invoke(this, methodName, time); }
	}

	public sealed class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 euler;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;

		// Each angle is kept in [0, 360).
		public Vector3 localEulerAngles
		{
			get { return euler; }
			set { euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		static float Wrap(float angle)
		{
			angle %= 360f;
			return angle < 0 ? angle + 360f : angle;
		}

		public Quaternion rotation { get { return new Quaternion(euler); } }

		// World position: the local positions added up the parents.
		public Vector3 position
		{
			// Unlike Unity, the parents' rotation and scale play no part: the world position is
			// only the plain sum of local positions, so a child of a turned or scaled parent lies
			// elsewhere than Unity would put it.
			get { return parentT is null ? localPosition : parentT.position + localPosition; }
			set { localPosition = parentT is null ? value : value - parentT.position; }
		}

		// Keeps the world position.
		public Transform parent
		{
			get { return parentT; }
			set
			{
				Vector3 world = position;
				if (!(parentT is null)) parentT.children.Remove(this);
				parentT = value;
				if (!(value is null)) value.children.Add(this);
				position = world;
				Player.Refresh(gameObject);
			}
		}

		public Transform GetChild(int index) { return children[index]; }
		public Transform FindChild(string childName) { return children.Find(c => c.name == childName); }
		public void Rotate(float x, float y, float z) { localEulerAngles = euler + new Vector3(x, y, z); }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}
}
