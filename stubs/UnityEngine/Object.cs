// Stands in for Unity's engine (UnityEngine): objects, game objects, components and transforms,
// written from what the game scripts call. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// The cast makes any original other than a GameObject throw, whereas Unity also accepts a
		/// component and returns its copy.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Instantiate((GameObject)original, position, rotation); }
		/// <summary>
		/// Only a GameObject can be passed here, because a component fails the cast, whereas
		/// Unity's DestroyImmediate also removes a single component.
		/// </summary>
		public static void DestroyImmediate(Object obj) { Engine.Destroy((GameObject)obj); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, prefab;
		public string tag { get; set; } = "Untagged";
		public Transform transform { get; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			Engine.Created(this);
			transform = Attach(new Transform());
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only the flag changes in this stub: no OnEnable or OnDisable runs, while Unity would
		/// call them.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }
		public T AddComponent<T>() where T : Component { return (T)Add(typeof(T)); }
		public Component AddComponent(string className) { return Add(Engine.FindType(className)); }
		Component Add(Type type)
		{
			Component c = Attach((Component)Activator.CreateInstance(type));
			Engine.Added(c);
			return c;
		}
		internal T Attach<T>(T c) where T : Component
		{
			c.go = this;
			components.Add(c);
			return c;
		}

		/// <summary>Calls the named method on each script of this object; one error line where none has it.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach(Component c in components.ToArray())
			{
				var method = c is MonoBehaviour ? c.GetType().GetMethod(methodName, Engine.Methods) : null;
				if(method == null)
					continue;
				received = true;
				Engine.Call(c, method, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			if(!received)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// The whole name must match; unlike Unity, this stub does not follow a path containing "/"
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return Engine.objects.Find(o => o.name == name && o.activeInHierarchy); }
		public static GameObject FindWithTag(string tag) { return Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy); }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public AudioSource audio { get { return go.audio; } }
		public Renderer renderer { get { return go.renderer; } }
		public Collider collider { get { return go.collider; } }
		public Animation animation { get { return go.animation; } }
		public Camera camera { get { return go.camera; } }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public void Invoke(string methodName, float time) { Engine.Schedule(new Engine.Timer { owner = this, method = methodName, due = Time.time + time, rate = -1 }); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.Schedule(new Engine.Timer { owner = this, method = methodName, due = Time.time + time, rate = repeatRate }); }
		public void CancelInvoke(string methodName) { Engine.timers.RemoveAll(t => t.owner == this && t.method == methodName); }
		/// <summary>
		/// Returns nothing in this stub, while Unity returns a Coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) { Engine.Resume(new Engine.Timer { owner = this, routine = routine }); }
	}

	/// <summary>Keeps world positions; children move with their parent. Rotation and scale are not passed down.</summary>
	public sealed class Transform : Component
	{
		Vector3 world;
		Transform up;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		public Quaternion rotation { get; set; } = Quaternion.identity;

		public Vector3 position { get { return world; } set { Move(value - world); } }
		void Move(Vector3 delta)
		{
			world = world + delta;
			foreach(Transform child in children)
				child.Move(delta);
		}
		public Vector3 localPosition
		{
			get { return up == null ? world : world - up.world; }
			set { position = up == null ? value : up.world + value; }
		}
		public Transform parent
		{
			get { return up; }
			set
			{
				if(up != null)
					up.children.Remove(this);
				up = value;
				if(up != null)
					up.children.Add(this);
			}
		}
		public Transform GetChild(int index) { return children[index]; }
		public int childCount { get { return children.Count; } }
	}
}
