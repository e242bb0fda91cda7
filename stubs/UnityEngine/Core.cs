// Stand-in for the Unity engine: objects, game objects, components, transforms, behaviours and coroutine handles.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal string _name = "";
		internal bool destroyed;

		public string name
		{
			get { return this is Component c && (object)c.go != null ? c.go._name : _name; }
			set { if (this is Component c && (object)c.go != null) c.go._name = value; else _name = value; }
		}

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && destroyed); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj) { Host.DestroyNow(obj); }
		public static void Destroy(Object obj, float t) { if ((object)obj != null) Host.delayedDestroys.Add((obj, Host.now + t)); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject ?? (target as Component)?.go;
			if ((object)g == null) return;
			while ((object)g.transform._parent != null) g = g.transform._parent.go;
			g.dontDestroy = true;
		}

		public static Object Instantiate(Object original) { return Host.Clone(original); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Host.Clone(original); }

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject g in Host.objects.ToList())
				if (!g.destroyed && g.activeInHierarchy)
					foreach (Component c in g.comps)
						if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		internal Object CloneAsset() { Object o = (Object)MemberwiseClone(); o._name = _name + "(Clone)"; return o; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal bool active = true, asset, dontDestroy;
		readonly Transform _transform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			_name = name;
			asset = Host.assetDepth > 0;
			_transform = new Transform();
			_transform.go = this;
			comps.Add(_transform);
			if (!asset) Host.objects.Add(this);
		}

		public Transform transform { get { return _transform; } }
		/// <summary>
		/// Any string can be set as a tag here, while Unity throws when the tag is not defined.
		/// </summary>
		public string tag = "Untagged";
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && ((object)_transform._parent == null || _transform._parent.go.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			List<GameObject> tree = Subtree();
			bool[] before = tree.Select(g => g.activeInHierarchy).ToArray();
			active = value;
			if (asset || Host.suspendWake > 0) return;
			for (int i = 0; i < tree.Count; i++)
			{
				if (before[i] == tree[i].activeInHierarchy) continue;
				foreach (MonoBehaviour b in tree[i].comps.OfType<MonoBehaviour>().ToList())
				{
					if (value)
					{
						if (!b.awoken) Host.Wake(b);
						else if (b._enabled) Host.Send(b, "OnEnable");
					}
					else
					{
						if (b.awoken && b._enabled) Host.Send(b, "OnDisable");
						Host.StopRoutines(b);
					}
				}
			}
		}

		internal List<GameObject> Subtree()
		{
			var list = new List<GameObject> { this };
			foreach (Transform child in _transform.children) list.AddRange(child.go.Subtree());
			return list;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if ((object)GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
			Component c = Attach(type);
			if (c is MonoBehaviour b && !asset && Host.suspendWake == 0 && activeInHierarchy) Host.Wake(b);
			return c;
		}

		internal Component Attach(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			comps.Add(c);
			if (c is MonoBehaviour b && !asset) Host.behaviours.Add(b);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in comps) if (c is T t) return t;
			return default(T);
		}
		public Component GetComponent(Type type)
		{
			foreach (Component c in comps) if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		// A name with '/' is a path through the hierarchy; only active objects are found.
		public static GameObject Find(string name)
		{
			string[] parts = name.TrimStart('/').Split('/');
			string rest = string.Join("/", parts.Skip(1));
			foreach (GameObject g in Host.objects.ToList())
			{
				if (g.destroyed || g._name != parts[0] || (name.StartsWith("/") && (object)g.transform._parent != null)) continue;
				Transform t = rest.Length == 0 ? g.transform : g.transform.Find(rest);
				if ((object)t != null && t.go.activeInHierarchy) return t.go;
			}
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
	}

	// Positions add up through parents; parent rotation and scale do not move children.
	public class Transform : Component, IEnumerable
	{
		internal Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 _localPosition, _localScale = Vector3.one;
		internal Quaternion _localRotation = Quaternion.identity;

		internal Transform() { }

		public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }
		public Vector3 localScale { get { return _localScale; } set { _localScale = value; } }
		public Vector3 position
		{
			get { return (object)_parent == null ? _localPosition : _parent.position + _localPosition; }
			set { _localPosition = (object)_parent == null ? value : value - _parent.position; }
		}
		public Quaternion rotation
		{
			get { return (object)_parent == null ? _localRotation : _parent.rotation * _localRotation; }
			set { _localRotation = (object)_parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		public Transform parent { get { return _parent; } set { SetParent(value); } }
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			if ((object)_parent != null) _parent.children.Remove(this);
			_parent = p;
			if ((object)p != null) p.children.Add(this);
			if (worldPositionStays) { position = pos; rotation = rot; }
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		// Finds a child by name or by a path of names ("a/b/c"), active or not.
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => !c.destroyed && c.go._name == part);
				if ((object)t == null) return null;
			}
			return t;
		}

		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	public class Behaviour : Component
	{
		internal bool _enabled = true;
		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (this is MonoBehaviour b && b.awoken && go.activeInHierarchy) Host.Send(b, value ? "OnEnable" : "OnDisable");
			}
		}
		public bool isActiveAndEnabled { get { return _enabled && (object)go != null && go.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal int guiDepth;

		public MonoBehaviour() { }

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartRoutine(this, routine); }
		public void StopAllCoroutines() { Host.StopRoutines(this); }

		public void Invoke(string methodName, float time) { Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, at = Host.now + time, repeat = -1 }); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, at = Host.now + time, repeat = repeatRate }); }
		public void CancelInvoke() { Host.invokes.RemoveAll(i => i.owner == this); }
		public bool IsInvoking(string methodName) { return Host.invokes.Any(i => i.owner == this && i.method == methodName); }

		public static void print(object message) { Debug.Log(message); }
	}

	/// <summary>
	/// Only one required type is kept here, while Unity's RequireComponent also has constructors
	/// for two and three types.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal Host.Routine routine;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
