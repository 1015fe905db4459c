// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform): a scene of objects run frame by frame by Engine; no rendering, no rotation maths.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool Gone(Object o) => o is null || o.destroyed;
		public static implicit operator bool(Object o) => !Gone(o);
		public static bool operator ==(Object a, Object b) => Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object other ? this == other : o is null && destroyed;
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>Deep copy of the object's tree; references inside the tree and button listeners point at the copies.</summary>
		public static T Instantiate<T>(T original, Transform parent = null) where T : Object
		{
			// The copy keeps the original's name, unlike Unity, which adds (Clone) to the copied
			// root's name.
			GameObject source = original is Component c ? c.gameObject : (GameObject)(Object)original;
			var map = new Dictionary<Object, Object>();
			GameObject copy = source.CopyTree(map);
			copy.transform.SetParent(parent);
			foreach (Object o in map.Values)
				if (o is Component comp)
					Retarget(comp, map);
			copy.Wake();
			return (T)map[original];
		}

		static void Retarget(Component comp, Dictionary<Object, Object> map)
		{
			for (Type t = comp.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(comp);
					if (v is Object o && !(o is null) && map.TryGetValue(o, out Object n))
						f.SetValue(comp, n);
					else if (v is UnityEvent e)
						f.SetValue(comp, e.Copy(map));
				}
		}

		public static void Destroy(Object obj, float t = 0f)
		{
			if (obj) Engine.destroys.Add((Time.time + t, obj));
		}

		public static void DestroyObject(Object obj, float t = 0f) => Destroy(obj, t);

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj is Component c ? c.gameObject : (GameObject)obj;
			// Any object marks its whole root tree as kept, unlike Unity, which only keeps root
			// objects and warns for a child.
			go.transform.root.gameObject.persistent = true;
		}

		public override string ToString() => name;
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool persistent, asset;
		bool active = true;

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = new RectTransform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal bool inScene => !asset && !destroyed;

		public void SetActive(bool value)
		{
			// Only Awake runs on activation here; Unity also calls OnEnable, and OnDisable on
			// deactivation, which this stub never does.
			active = value;
			if (value) Wake();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// The new script gets no Awake until the next Engine step wakes the tree, unlike
			// Unity, which calls it inside AddComponent on an active object.
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();

		/// <summary>Calls the named method, of any visibility, on every script of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				if (!b.destroyed) Engine.Call(b, methodName, value);
		}

		public static GameObject FindGameObjectWithTag(string tag) =>
			Engine.objects.FirstOrDefault(o => o.inScene && o.tag == tag && o.activeInHierarchy);

		/// <summary>Stand-in only: keeps this tree out of the running scene, as a prefab asset.</summary>
		public GameObject AsPrefab()
		{
			foreach (Transform t in transform.Tree()) t.gameObject.asset = true;
			return this;
		}

		/// <summary>Awake for the scripts of the active tree that have not had it.</summary>
		internal void Wake()
		{
			if (!inScene || !activeInHierarchy) return;
			foreach (Transform t in transform.Tree().ToList())
				if (t.gameObject.activeInHierarchy)
					foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>().ToList())
						if (!b.awoken && !b.destroyed) { b.awoken = true; Engine.Call(b, "Awake"); }
		}

		internal GameObject CopyTree(Dictionary<Object, Object> map)
		{
			var copy = new GameObject(name) { tag = tag, active = active };
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.localEulerAngles = transform.localEulerAngles;
			((RectTransform)copy.transform).sizeDelta = ((RectTransform)transform).sizeDelta;
			foreach (Component c in components.Skip(1).Where(c => !c.destroyed))
			{
				Component n = c.Clone();
				n.gameObject = copy;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in transform.children)
				child.gameObject.CopyTree(map).transform.SetParent(copy.transform);
			return copy;
		}

		internal void Kill()
		{
			foreach (Transform t in transform.Tree().ToList())
			{
				GameObject go = t.gameObject;
				foreach (Component c in go.components.ToList()) c.Kill();
				go.destroyed = true;
				Engine.objects.Remove(go);
			}
			transform.SetParent(null);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		internal virtual Component Clone() => (Component)MemberwiseClone();

		internal void Kill()
		{
			if (destroyed) return;
			if (this is MonoBehaviour b && b.awoken) Engine.Call(b, "OnDestroy");
			destroyed = true;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal override Component Clone()
		{
			var b = (MonoBehaviour)base.Clone();
			b.awoken = b.started = false;
			return b;
		}

		public void Invoke(string methodName, float time) => Engine.invokes.Add((Time.time + time, this, methodName));
		public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);
		public static void print(object message) => Console.WriteLine(message);
	}

	public class Transform : Component
	{
		public Vector3 localPosition, localEulerAngles;
		public Vector3 localScale = Vector3.one;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentT;

		public Transform parent { get => parentT; set => SetParent(value); }
		public Transform root => parentT == null ? this : parentT.root;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		/// <summary>World position is the parent's world position plus localPosition.</summary>
		public Vector3 position
		{
			// Parents' rotation and scale are ignored, unlike Unity's world position.
			get => parentT == null ? localPosition : parentT.position + localPosition;
			set => localPosition = parentT == null ? value : value - parentT.position;
		}

		public void SetParent(Transform p)
		{
			parentT?.children.Remove(this);
			// localPosition is kept, so the world position moves with the new parent, unlike
			// Unity's SetParent, which keeps the world position by default.
			parentT = p;
			p?.children.Add(this);
		}

		internal IEnumerable<Transform> Tree() => new[] { this }.Concat(children.ToList().SelectMany(c => c.Tree()));
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}
