// Stand-in for the Unity engine: the object model (objects, game objects, components, transforms).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum Space { World, Self }

	public class Object
	{
		internal bool destroyed;
		string objectName = "";
		public string name { get { return this is Component c && (object)c.gameObject != null ? c.gameObject.name : objectName; } set { if (this is Component c && (object)c.gameObject != null) c.gameObject.name = value; else objectName = value; } }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static void Destroy(Object o) { Engine.Destroy(o, 0); }
		public static void Destroy(Object o, float t) { Engine.Destroy(o, t); }
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? (o as Component)?.gameObject;
			if ((object)go != null) go.transform.Root.gameObject.keepOnLoad = true;
		}
		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation); }
		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }
		/// <summary>
		/// Unity's Object.ToString adds the type in brackets after the name. Here it gives the name
		/// alone.
		/// </summary>
		public override string ToString() { return name; }
	}

	public class ScriptableObject : Object { }

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public Component GetComponent(Type t) { return owner.GetComponent(t); }
		public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }
		public Component GetComponent(string type) { return owner.FindComponent(c => Engine.IsOfTypeName(c.GetType(), type)); }
		public T GetComponentInChildren<T>() where T : class { T[] all = owner.GetComponentsInChildren<T>(); return all.Length > 0 ? all[0] : null; }
		public T[] GetComponentsInChildren<T>() where T : class { return owner.GetComponentsInChildren<T>(); }
		public void SendMessage(string method, SendMessageOptions options) { owner.SendMessage(method, null, options); }
		public void SendMessage(string method, object value, SendMessageOptions options) { owner.SendMessage(method, value, options); }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class Coroutine { }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal List<IEnumerator> routines = new List<IEnumerator>();
		/// <summary>
		/// Unity refuses to start a coroutine on an inactive game object and logs an error. This
		/// stub runs it to its first yield whatever the object's state.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			// Runs at once up to the first yield, then once a frame after Update.
			if (routine.MoveNext()) routines.Add(routine);
			return new Coroutine();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true, keepOnLoad, isPrefab;
		public string tag = "Untagged";
		public Transform transform { get; internal set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool withTransform)
		{
			this.name = name;
			if (withTransform) transform = (Transform)Attach(new Transform());
			Engine.objects.Add(this);
		}

		internal bool Live { get { return !destroyed && !transform.Root.gameObject.isPrefab; } }
		internal bool activeInHierarchy { get { return Live && activeSelf && ((object)transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy) Engine.AwakeTree(this);
		}
		public void SetActiveRecursively(bool value)
		{
			bool was = activeInHierarchy;
			SetSelfAndChildren(this, value);
			if (!was && activeInHierarchy) Engine.AwakeTree(this);
		}
		static void SetSelfAndChildren(GameObject go, bool value)
		{
			go.activeSelf = value;
			foreach (Transform c in go.transform.children) SetSelfAndChildren(c.gameObject, value);
		}

		internal Component Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
			return c;
		}
		public Component AddComponent(Type t)
		{
			// A TextMesh brings its renderer, as in Unity.
			if (t == typeof(TextMesh) && GetComponent<Renderer>() == null) Attach(new Renderer());
			Component c = Attach((Component)Activator.CreateInstance(t));
			Engine.Added(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		internal Component FindComponent(Predicate<Component> match)
		{
			foreach (Component c in components) if (!c.destroyed && match(c)) return c;
			return null;
		}
		public Component GetComponent(Type t) { return FindComponent(c => t.IsInstanceOfType(c)); }
		public T GetComponent<T>() where T : class { return FindComponent(c => c is T) as T; }
		public T[] GetComponentsInChildren<T>() where T : class
		{
			List<T> found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}
		static void Collect<T>(GameObject go, List<T> found) where T : class
		{
			if (!go.activeSelf) return;
			foreach (Component c in go.components) if (!c.destroyed && c is T t) found.Add(t);
			foreach (Transform child in go.transform.children) Collect(child.gameObject, found);
		}

		public void SendMessage(string method, SendMessageOptions options) { SendMessage(method, null, options); }
		internal void SendMessage(string method, object value, SendMessageOptions options)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (Component c in components.ToArray())
					if (c is MonoBehaviour m && !m.destroyed) received |= Engine.Call(m, method, value);
			// Unity only logs an error when a required receiver is missing and carries on. This
			// stub throws an exception instead.
			if (!received && options == SendMessageOptions.RequireReceiver)
				throw new Exception("SendMessage " + method + " has no receiver on " + name);
		}

		/// <summary>
		/// Unity also reads a name containing slashes as a path down the hierarchy. Here the whole
		/// string must equal one object's name.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects)
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
	}

	public class Transform : Component
	{
		Vector3 localPos, scale = new Vector3(1, 1, 1);
		Quaternion localRot = Quaternion.identity;
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		internal Transform Root { get { return (object)parentTransform == null ? this : parentTransform.Root; } }
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// Keeps the world position and rotation, as Unity does.
				Vector3 p = position; Quaternion r = rotation;
				if ((object)parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if ((object)value != null) value.children.Add(this);
				position = p; rotation = r;
			}
		}
		// Unity refuses a position that is not a finite number and keeps the old one.
		static bool Finite(Vector3 v) { return float.IsFinite(v.x) && float.IsFinite(v.y) && float.IsFinite(v.z); }
		public Vector3 localPosition { get { return localPos; } set { if (Finite(value)) localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localScale { get { return scale; } set { scale = value; } }
		internal Vector3 lossyScale { get { return (object)parentTransform == null ? scale : Vector3.Scale(parentTransform.lossyScale, scale); } }

		internal Vector3 TransformPoint(Vector3 p)
		{
			Vector3 w = Quaternion.Rotate(localRot, Vector3.Scale(scale, p)) + localPos;
			return (object)parentTransform == null ? w : parentTransform.TransformPoint(w);
		}
		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			if ((object)parentTransform != null) p = parentTransform.InverseTransformPoint(p);
			Vector3 l = Quaternion.Rotate(Quaternion.Inverse(localRot), p - localPos);
			return new Vector3(scale.x == 0 ? 0 : l.x / scale.x, scale.y == 0 ? 0 : l.y / scale.y, scale.z == 0 ? 0 : l.z / scale.z);
		}
		public Vector3 position
		{
			get { return (object)parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
			set { if (Finite(value)) localPos = (object)parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return (object)parentTransform == null ? localRot : Quaternion.Mul(parentTransform.rotation, localRot); }
			set { localRot = (object)parentTransform == null ? value : Quaternion.Mul(Quaternion.Inverse(parentTransform.rotation), value); }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }

		public void Translate(float x, float y, float z) { Translate(x, y, z, Space.Self); }
		public void Translate(float x, float y, float z, Space relativeTo)
		{
			Vector3 v = new Vector3(x, y, z);
			position = position + (relativeTo == Space.Self ? Quaternion.Rotate(rotation, v) : v);
		}
		public void Rotate(Vector3 euler) { localRot = Quaternion.Mul(localRot, Quaternion.Euler(euler.x, euler.y, euler.z)); }
		public void LookAt(Vector3 target) { LookAt(target, Vector3.up); }
		public void LookAt(Transform target, Vector3 worldUp) { LookAt(target.position, worldUp); }
		public void LookAt(Vector3 target, Vector3 worldUp)
		{
			Vector3 d = target - position;
			if (d.Length > 1e-6f) rotation = Quaternion.LookRotation(d, worldUp);
		}
	}
}
