// Stands in for Unity's engine (UnityEngine): the player loop, level loading, prefabs, Instantiate
// and the serializer's filling of fields, with Host as the surface that the program running the
// game (the example, the tests) drives in place of Unity's own player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>What Unity's player does for a game: levels registered by name, frames stepped, input set for one frame.</summary>
	public static class Host
	{
		/// <summary>Lines the stand-ins printed (logs, addresses opened, ads, quit) until the host clears them.</summary>
		public static readonly List<string> Printed = new List<string>();
		/// <summary>The labels drawn in the last OnGUI.</summary>
		public static readonly List<string> Labels = new List<string>();
		public static bool QuitCalled { get { return Engine.quit; } }
		public static IEnumerable<GameObject> Objects { get { return Engine.objects.ToArray(); } }

		/// <summary>A new engine with no level, at time 0, with the save kept in the named file (null: an empty store in memory).</summary>
		public static void Reset(string prefsFile)
		{
			foreach(GameObject go in Engine.objects.ToArray())
				Engine.Destroy(go);
			Engine.levels.Clear();
			Engine.timers.Clear();
			Engine.frame = 0;
			Engine.quit = false;
			Engine.pendingLevel = null;
			Printed.Clear();
			Labels.Clear();
			PlayerPrefs.Open(prefsFile);
		}

		public static void Register(string level, Action build) { Engine.levels[level] = build; }

		/// <summary>Builds an object outside every level: Find does not see it, it gets no Awake or Update and survives a load.</summary>
		public static GameObject Prefab(Func<GameObject> build)
		{
			Engine.makingPrefab = true;
			try { return build(); }
			finally { Engine.makingPrefab = false; }
		}

		public static void Load(string level) { Engine.Load(level); }

		public static void Frame() { Engine.Frame(); }

		public static void Wait(float seconds)
		{
			for(int i = (int)Math.Round(seconds / Time.deltaTime); i > 0 && !Engine.quit; i--)
				Engine.Frame();
		}

		/// <summary>A left click at a screen point, for one frame.</summary>
		public static void Click(Vector3 screenPoint)
		{
			Input.mouse = screenPoint;
			Input.down = true;
			Engine.Frame();
		}

		/// <summary>One touch in the given phase at a screen point, for one frame.</summary>
		public static void Touch(TouchPhase phase, Vector2 screenPoint)
		{
			Input.touches = new[] { new Touch { phase = phase, position = screenPoint } };
			Engine.Frame();
		}

		public static void Press(KeyCode key)
		{
			Input.key = key;
			Engine.Frame();
		}
	}

	static class Engine
	{
		internal const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal const float deltaTime = 0.02f;

		internal class Timer
		{
			internal MonoBehaviour owner;
			internal string method;
			internal IEnumerator routine;
			internal float due, rate;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Timer> timers = new List<Timer>();
		internal static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		internal static bool building, makingPrefab, quit;
		internal static string pendingLevel;
		internal static int frame;

		internal static void Created(GameObject go)
		{
			if(makingPrefab)
				go.prefab = true;
			else
				objects.Add(go);
		}

		/// <summary>A script added at run time wakes at once; one added while a level is built wakes after the whole level.</summary>
		internal static void Added(Component c)
		{
			if(!building && !c.gameObject.prefab && c is MonoBehaviour script)
				Awake(script);
		}

		static void Awake(MonoBehaviour script)
		{
			Fill(script);
			Call(script, "Awake");
		}

		internal static Type FindType(string className)
		{
			return typeof(Component).Assembly.GetType("UnityEngine." + className)
				?? AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes()).First(t => t.Name == className && typeof(Component).IsAssignableFrom(t));
		}

		internal static void Load(string level)
		{
			foreach(GameObject go in objects.ToArray())
				Destroy(go);
			building = true;
			try { levels[level](); }
			finally { building = false; }
			Application.loadedLevelName = level;
			foreach(MonoBehaviour script in Scripts(objects))
				Awake(script);
		}

		internal static void Destroy(GameObject go)
		{
			if(go.destroyed)
				return;
			go.destroyed = true;
			objects.Remove(go);
			foreach(Transform child in go.transform.children.ToArray())
				Destroy(child.gameObject);
			go.transform.parent = null;
			foreach(Component c in go.components)
				c.destroyed = true;
			timers.RemoveAll(t => t.owner.destroyed);
		}

		/// <summary>A snapshot, so that scripts may add or destroy objects while it is walked.</summary>
		static IEnumerable<MonoBehaviour> Scripts(IEnumerable<GameObject> from)
		{
			return from.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();
		}

		static bool Runs(MonoBehaviour script)
		{
			return !script.destroyed && script.enabled && script.gameObject.activeInHierarchy;
		}

		/// <summary>One frame: Start where due, Update, the Invokes and coroutines that are due, OnGUI; then a pending level load.</summary>
		internal static void Frame()
		{
			frame++;
			var scripts = Scripts(objects);
			foreach(MonoBehaviour script in scripts)
				if(!script.started && Runs(script))
				{
					script.started = true;
					if(Call(script, "Start") is IEnumerator routine)
						script.StartCoroutine(routine);
				}
			foreach(MonoBehaviour script in scripts)
				if(Runs(script))
					Call(script, "Update");
			foreach(Timer timer in timers.Where(t => t.due <= Time.time + 0.0001f).OrderBy(t => t.due).ToArray())
				if(timers.Contains(timer))
					Fire(timer);
			Host.Labels.Clear();
			foreach(MonoBehaviour script in Scripts(objects))
				if(Runs(script))
					Call(script, "OnGUI");
			Input.down = false;
			Input.touches = new Touch[0];
			Input.key = null;
			if(pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		internal static void Schedule(Timer timer) { timers.Add(timer); }

		static void Fire(Timer timer)
		{
			if(timer.routine != null)
			{
				Resume(timer);
				return;
			}
			if(timer.rate < 0)
				timers.Remove(timer);
			else
				timer.due += timer.rate;
			MethodInfo method = timer.owner.GetType().GetMethod(timer.method, Methods, null, Type.EmptyTypes, null);
			if(method == null)
				Debug.Log("Trying to Invoke method: " + timer.owner.GetType().Name + "." + timer.method + " couldn't be called.");
			else
				Call(timer.owner, method, null);
		}

		/// <summary>Runs a coroutine to its next yield: null resumes on the next frame, WaitForSeconds after its time.</summary>
		internal static void Resume(Timer timer)
		{
			timers.Remove(timer);
			bool more = false;
			try { more = timer.routine.MoveNext(); }
			catch(Exception e) { Debug.Log(e.ToString()); }
			if(!more || timer.owner.destroyed)
				return;
			timer.due = Time.time + (timer.routine.Current is WaitForSeconds wait ? wait.seconds : deltaTime / 2);
			timers.Add(timer);
		}

		static object Call(MonoBehaviour script, string name)
		{
			MethodInfo method = script.GetType().GetMethod(name, Methods, null, Type.EmptyTypes, null);
			return method == null ? null : Call(script, method, null);
		}

		/// <summary>As in Unity, an exception in a script is logged and the frame goes on.</summary>
		internal static object Call(object target, MethodInfo method, object[] args)
		{
			try { return method.Invoke(target, args); }
			catch(TargetInvocationException e) { Debug.Log(e.InnerException.ToString()); return null; }
		}

		/// <summary>Copies the whole hierarchy, pointing references inside it at the copies, and wakes the copies at once.</summary>
		internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = Clone(original.transform, null, map);
			foreach(var pair in map.ToArray())
				if(pair.Key is Component from && !(from is Transform))
					for(Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
						foreach(FieldInfo field in type.GetFields(Methods | BindingFlags.DeclaredOnly))
							field.SetValue(pair.Value, Copy(field.GetValue(from), map));
			root.name = original.name + "(Clone)";
			root.transform.position = position;
			root.transform.rotation = rotation;
			if(!building)
				foreach(MonoBehaviour script in Scripts(map.Values.OfType<GameObject>()))
					Awake(script);
			return root;
		}

		static GameObject Clone(Transform from, Transform parent, Dictionary<object, object> map)
		{
			var go = new GameObject(from.gameObject.name) { tag = from.gameObject.tag, active = from.gameObject.active };
			map[from.gameObject] = go;
			map[from] = go.transform;
			go.transform.parent = parent;
			go.transform.localPosition = from.localPosition;
			go.transform.localScale = from.localScale;
			go.transform.rotation = from.rotation;
			foreach(Component c in from.gameObject.components)
				if(!(c is Transform))
					map[c] = go.Attach((Component)Activator.CreateInstance(c.GetType()));
			foreach(Transform child in from.children)
				Clone(child, go.transform, map);
			return go;
		}

		static object Copy(object value, Dictionary<object, object> map)
		{
			if(value == null)
				return null;
			if(map.TryGetValue(value, out object copy))
				return copy;
			if(value is Array array)
			{
				var result = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for(int i = 0; i < array.Length; i++)
					result.SetValue(Copy(array.GetValue(i), map), i);
				return result;
			}
			if(!IsSerializable(value.GetType()))
				return value;
			object clone = Activator.CreateInstance(value.GetType());
			foreach(FieldInfo field in value.GetType().GetFields(Methods))
				field.SetValue(clone, Copy(field.GetValue(value), map));
			return clone;
		}

		static bool IsSerializable(Type type)
		{
			return type.IsClass && type != typeof(string) && !typeof(Object).IsAssignableFrom(type) && type.IsDefined(typeof(SerializableAttribute), false);
		}

		/// <summary>As Unity's loader does: no null array and no null [Serializable] object in public fields, recursively.</summary>
		static void Fill(object target)
		{
			foreach(FieldInfo field in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				Type type = field.FieldType;
				object value = field.GetValue(target);
				if(value == null && type.IsArray)
					field.SetValue(target, value = Array.CreateInstance(type.GetElementType(), 0));
				if(value == null && IsSerializable(type))
					field.SetValue(target, value = Activator.CreateInstance(type));
				if(value is Array array && IsSerializable(type.GetElementType()))
					for(int i = 0; i < array.Length; i++)
					{
						if(array.GetValue(i) == null)
							array.SetValue(Activator.CreateInstance(type.GetElementType()), i);
						Fill(array.GetValue(i));
					}
				else if(value != null && IsSerializable(type))
					Fill(value);
			}
		}
	}
}
