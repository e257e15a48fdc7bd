// Stand-in for the Unity engine's object model: objects, game objects, components, behaviours and
// transforms, with deferred Destroy, Instantiate of a whole prefab, Invoke and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";
		internal bool destroyed;

		static bool Dead(Object o) => o is null || o.destroyed;
		public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Dead(o);
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// Only a GameObject or a Component can be copied here: any other Object, such as a
			// Material, fails at this cast, while Unity's Instantiate copies any Object.
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = source.Copy(null, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var pair in map)
				if (pair.Value is Component c) c.Relink(map);
			copy.Register();
			return (T)map[original];
		}

		public static void Destroy(Object o)
		{
			if (o) Engine.pendingDestroy.Add(o);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		GameObject() { }

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public bool active { get => activeSelf; set => SetActive(value); }
		public GameObject gameObject => this;

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value && !Engine.building && Engine.objects.Contains(this)) Engine.Awaken(this);
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c));
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (!Engine.building && Engine.objects.Contains(this)) Engine.Awaken(this);
			return c;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		// Copies this object, its components and children; references are relinked by the caller.
		internal GameObject Copy(Transform parent, Dictionary<Object, Object> map)
		{
			// The copy keeps the original's name, while Unity appends "(Clone)" to an instantiated
			// object's name.
			var copy = new GameObject { name = name, tag = tag, activeSelf = activeSelf };
			map[this] = copy;
			foreach (var c in components)
			{
				var cc = c.Clone();
				cc.gameObject = copy;
				copy.components.Add(cc);
				map[c] = cc;
			}
			copy.transform = (Transform)map[transform];
			copy.transform.children = new List<Transform>();
			copy.transform.parentField = parent;
			parent?.children.Add(copy.transform);
			foreach (var child in transform.children) child.gameObject.Copy(copy.transform, map);
			return copy;
		}

		internal void Register()
		{
			Engine.objects.Add(this);
			foreach (var child in transform.children) child.gameObject.Register();
			if (!Engine.building) Engine.Awaken(this);
		}

		internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public new string name { get => gameObject.name; set => gameObject.name = value; }
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		/// <summary>
		/// MemberwiseClone copies every field, private and non-serialized ones included, while
		/// Unity's Instantiate copies only serialized fields.
		/// </summary>
		internal virtual Component Clone() => (Component)MemberwiseClone();

		// Points the copy's references to objects of the prefab at their copies.
		internal void Relink(Dictionary<Object, Object> map)
		{
			if (this is Transform) return;
			for (var t = GetType(); t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(this);
					if (v is Object o && map.TryGetValue(o, out var m)) f.SetValue(this, m);
					else if (v is Material mat) f.SetValue(this, mat.Copy());
					else if (v is Object[] array)
					{
						var copy = (Object[])array.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy[i] is Object e && map.TryGetValue(e, out var me)) copy[i] = me;
						f.SetValue(this, copy);
					}
				}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool awoken, started;
		public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;

		internal override Component Clone()
		{
			var b = (Behaviour)base.Clone();
			b.awoken = b.started = false;
			return b;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine { }

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Debug.Log(message);

		public void Invoke(string method, float time) => Engine.invokes.Add(new Engine.Timed { owner = this, method = method, due = Time.time + time });
		public void InvokeRepeating(string method, float time, float rate) => Engine.invokes.Add(new Engine.Timed { owner = this, method = method, due = Time.time + time, rate = rate });
		public void CancelInvoke() => Engine.invokes.RemoveAll(t => t.owner == (object)this);

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var r = new Engine.Routine { owner = this, body = routine };
			Engine.routines.Add(r);
			Engine.Step(r);
			return new Coroutine();
		}

		public Coroutine StartCoroutine(string method, object value)
		{
			var m = Engine.Find(GetType(), method, 1);
			var arg = Convert.ChangeType(value, m.GetParameters()[0].ParameterType);
			return StartCoroutine((IEnumerator)m.Invoke(this, new[] { arg }));
		}

		public void StopAllCoroutines() => Engine.routines.RemoveAll(r => r.owner == (object)this);
	}

	public class Transform : Component
	{
		internal Transform parentField;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// Setting the parent keeps the world position and rotation, as the engine does.
		public Transform parent
		{
			get => parentField;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentField?.children.Remove(this);
				parentField = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			// Only the parent's position and rotation are applied, not its scale, while Unity's
			// world position also includes the parents' scale.
			get => parentField == null ? localPosition : parentField.position + parentField.rotation * localPosition;
			set => localPosition = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * (value - parentField.position);
		}

		public Quaternion rotation
		{
			get => parentField == null ? localRotation : parentField.rotation * localRotation;
			set => localRotation = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public int childCount => children.Count;
		public Transform GetChild(int i) => children[i];

		// Moves along the object's own axes.
		public void Translate(Vector3 v) => position += rotation * v;
		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
	}
}
