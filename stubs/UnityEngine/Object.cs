// Stand-in for Unity's scene objects: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform. Only the members that the game's scripts and the example call. The player loop that
// drives them is in PlayerLoop.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		public string name;
		[NonSerialized] internal bool destroyed;

		public static implicit operator bool(Object o) { return o != null && !o.destroyed && !(o is Component c && c.gameObject.destroyed); }

		public static void Destroy(Object o) { PlayerLoop.Destroy(o); }

		/// <summary>
		/// The body is empty here, while Unity keeps the object alive through scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object o) { }

		public static T Instantiate<T>(T original) where T : Object { return (T)PlayerLoop.Clone(original); }

		public static Object FindObjectOfType(Type type) { return PlayerLoop.Find(type); }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		[NonSerialized] internal bool active = true;
		[NonSerialized] internal List<Component> components = new List<Component>();

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			AddRaw(typeof(Transform));
			PlayerLoop.Register(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			// Only Awake runs here on activation; Unity also calls OnEnable, and OnDisable when an
			// object is deactivated.
			if (!was && activeInHierarchy)
				PlayerLoop.Awaken(this);
		}

		internal Component AddRaw(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)AddRaw(typeof(T));
			if (activeInHierarchy)
				PlayerLoop.Awaken(this);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is not defined gives an empty array here, unlike Unity, which throws.
			return PlayerLoop.Objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
				received |= PlayerLoop.Call(b, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Console.WriteLine("error: SendMessage " + methodName + " has no receiver on " + name);
		}

		/// <summary>
		/// The options argument is ignored, so no error is logged when nothing receives the
		/// message, unlike Unity with RequireReceiver.
		/// </summary>
		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			foreach (Transform t in transform.SelfAndDescendants().ToList())
				if (t.gameObject.activeInHierarchy)
					t.gameObject.SendMessage(methodName, null, SendMessageOptions.DontRequireReceiver);
		}
	}

	public class Component : Object
	{
		[NonSerialized] public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { gameObject.BroadcastMessage(methodName, options); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		public void Invoke(string methodName, float time) { PlayerLoop.AddInvoke(this, methodName, time); }
	}

	public class Transform : Component, IEnumerable
	{
		[NonSerialized] Transform parentTransform;
		[NonSerialized] internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				bool was = gameObject.activeInHierarchy;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				// The local position is kept, so the world position moves with the new parent;
				// Unity's parent setter keeps the world position.
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				if (!was && gameObject.activeInHierarchy)
					PlayerLoop.Awaken(gameObject);
			}
		}

		public Vector3 position
		{
			// Only the parent's position is added; Unity also applies the parent's rotation and
			// scale.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.gameObject.name == part);
				if (t == null)
					return null;
			}
			return t;
		}

		internal IEnumerable<Transform> SelfAndDescendants()
		{
			yield return this;
			foreach (Transform child in children.ToList())
				foreach (Transform t in child.SelfAndDescendants())
					yield return t;
		}

		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}
}
