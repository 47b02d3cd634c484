// Stand-in for Unity's player loop: Awake, Start, FixedUpdate (0.02 s steps), Update, Invoke timers in
// scaled time, deferred Destroy then OnDestroy, Instantiate and FindObjectOfType. The world is static,
// as Unity's is; NewScene clears it and Advance runs it for a given time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		public const float FixedStep = 0.02f;
		static List<GameObject> objects = new List<GameObject>();
		static List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		static List<GameObject> doomed = new List<GameObject>();
		static double time, fixedTime;

		internal static IEnumerable<GameObject> Objects { get { return objects.ToList(); } }

		/// <summary>Starts a cleared world: no objects, timers, saved prefs or ad and billing state.</summary>
		public static void NewScene()
		{
			foreach (GameObject o in objects)
				o.destroyed = true;
			objects.Clear();
			invokes.Clear();
			doomed.Clear();
			time = fixedTime = 0;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			PlayerPrefs.Clear();
			AdvertisementManager.Reset();
			Billing.Reset();
		}

		/// <summary>Runs the loop for the given time in frames of 0.02 s; zero runs one frame that takes no time.</summary>
		public static void Advance(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Ceiling(seconds / FixedStep - 1e-3));
			for (int i = 0; i < frames; i++)
				Frame(Math.Min(FixedStep, Math.Max(0, seconds - i * FixedStep)));
		}

		static void Frame(double unscaled)
		{
			double dt = unscaled * Time.timeScale;
			RunStarts();
			fixedTime += dt;
			while (fixedTime >= FixedStep - 1e-6)
			{
				fixedTime -= FixedStep;
				foreach (MonoBehaviour b in Running())
					Call(b, "FixedUpdate", null);
			}
			Time.deltaTime = (float)dt;
			time += dt;
			foreach (MonoBehaviour b in Running())
				Call(b, "Update", null);
			foreach (var invoke in invokes.Where(i => i.due <= time + 1e-6).ToList())
			{
				invokes.Remove(invoke);
				if (invoke.target && !Call(invoke.target, invoke.method, null))
					Console.WriteLine("Invoke: " + invoke.target.GetType().Name + "." + invoke.method + " couldn't be called");
			}
			foreach (GameObject go in doomed.ToList())
			{
				List<Transform> all = go.transform.SelfAndDescendants().ToList();
				go.transform.parent = null;
				foreach (Transform t in all)
				{
					t.gameObject.destroyed = true;
					objects.Remove(t.gameObject);
				}
				foreach (Transform t in all)
					foreach (MonoBehaviour b in t.GetComponents<MonoBehaviour>().Where(b => b.awoken))
						Call(b, "OnDestroy", null);
			}
			doomed.Clear();
		}

		static List<MonoBehaviour> Enabled()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(b => b.enabled).ToList();
		}

		static List<MonoBehaviour> Running() { return Enabled().Where(b => b.started).ToList(); }

		static void RunStarts()
		{
			List<MonoBehaviour> waiting;
			while ((waiting = Enabled().Where(b => b.awoken && !b.started).ToList()).Count > 0)
				foreach (MonoBehaviour b in waiting)
				{
					b.started = true;
					Call(b, "Start", null);
				}
		}

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static void Awaken(GameObject go)
		{
			foreach (Transform t in go.transform.SelfAndDescendants())
				if (t.gameObject.activeInHierarchy)
					foreach (MonoBehaviour b in t.GetComponents<MonoBehaviour>().Where(b => !b.awoken))
					{
						b.awoken = true;
						Call(b, "Awake", null);
					}
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float delay) { invokes.Add((target, method, time + delay)); }

		internal static void Destroy(Object o)
		{
			// Anything but a GameObject is ignored here, while Unity's Destroy also removes a
			// single component.
			if (o is GameObject go && !doomed.Contains(go))
				doomed.Add(go);
		}

		internal static Object Find(Type type)
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
		}

		/// <summary>Calls a method by name, private ones and those of base classes too; false when there is none.</summary>
		internal static bool Call(object target, string name, object arg)
		{
			MethodInfo method = null;
			for (Type t = target.GetType(); t != null && method == null; t = t.BaseType)
			{
				MethodInfo[] found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1).ToArray();
				method = found.FirstOrDefault(m => m.GetParameters().Length == (arg == null ? 0 : 1)) ?? found.FirstOrDefault(m => m.GetParameters().Length == 0);
			}
			if (method == null)
				return false;
			try
			{
				method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine("error: " + target.GetType().Name + "." + name + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
			return true;
		}

		/// <summary>Copies a prefab's hierarchy; references between the copied objects point into the copy.</summary>
		internal static Object Clone(Object original)
		{
			// Only a GameObject can be copied here; Unity's Instantiate also takes a component and
			// returns the matching component of the copy.
			GameObject source = (GameObject)original;
			var map = new Dictionary<Object, Object>();
			GameObject root = CopyTree(source, null, map);
			root.name = source.name + "(Clone)";
			foreach (var pair in map.Where(p => p.Key is Component).ToList())
				CopyFields(pair.Key, pair.Value, map);
			if (root.activeInHierarchy)
				Awaken(root);
			return root;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name) { tag = source.tag, active = source.active };
			if (parent != null)
				go.transform.parent = parent;
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.components.Skip(1))
				map[c] = go.AddRaw(c.GetType());
			foreach (Transform child in source.transform.children)
				CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		static void CopyFields(Object source, Object copy, Dictionary<Object, Object> map)
		{
			for (Type t = source.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsNotSerialized && (f.IsPublic || t.Assembly == typeof(PlayerLoop).Assembly) && Serializable(f.FieldType))
						f.SetValue(copy, Remap(f.GetValue(source), map));
		}

		static bool Serializable(Type type)
		{
			return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(Vector2) || type == typeof(Vector3)
				|| type == typeof(Color) || typeof(Object).IsAssignableFrom(type) || (type.IsArray && Serializable(type.GetElementType()));
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object mapped))
				return mapped;
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return value;
		}
	}
}
