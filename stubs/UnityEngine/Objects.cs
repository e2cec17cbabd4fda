// A stand-in for the Unity engine: objects, components and behaviours, written from what src/ calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Base of what the engine owns. As in Unity, a destroyed object compares equal to null.
	/// </summary>
	public class Object
	{
		private string _name;
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		internal virtual bool IsGone => destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool aGone = a is null || a.IsGone, bGone = b is null || b.IsGone;
			return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		public override bool Equals(object other) => ReferenceEquals(this, other);

		public override int GetHashCode() => base.GetHashCode();

		/// <summary>
		/// Returns an active copy of a GameObject, with copies of its components, in the current scene.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object => (T)(Object)((GameObject)(Object)original).Copy();

		/// <summary>
		/// Destroys the object at the end of the frame, calling OnDestroy.
		/// </summary>
		public static void Destroy(Object obj) => Host.Destroy((GameObject)obj);

		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
	}

	/// <summary>
	/// An object in the scene: a name, a tag, a transform and components. Without parents, it is active
	/// in the hierarchy when it is active itself, in the scene and not destroyed.
	/// </summary>
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		private readonly bool _prefab;
		private bool _active = true;

		public string tag = "Untagged";

		public Transform transform { get; private set; }

		public GameObject(string name) : this(name, false)
		{
		}

		internal GameObject(string name, bool prefab)
		{
			this.name = name;
			_prefab = prefab;
			transform = AddComponent<Transform>();
			if (!prefab)
			{
				Host.objects.Add(this);
			}
		}

		public bool activeInHierarchy => _active && !_prefab && !destroyed;

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			if (activeInHierarchy)
			{
				Host.Awake(component);
			}
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// Activating an object for the first time wakes its behaviours, as loading a scene does.
		/// </summary>
		public void SetActive(bool value)
		{
			_active = value;
			if (activeInHierarchy)
			{
				components.ToList().ForEach(Host.Awake);
			}
		}

		public bool CompareTag(string tag) => this.tag == tag;

		public static GameObject FindGameObjectWithTag(string tag) => Host.objects.FirstOrDefault(o => o.activeInHierarchy && o.CompareTag(tag));

		internal GameObject Copy()
		{
			GameObject copy = new GameObject(name + "(Clone)") { tag = tag };
			copy.components.Clear();
			foreach (Component component in components)
			{
				Component twin = component.Clone();
				twin.gameObject = copy;
				copy.components.Add(twin);
			}
			copy.transform = copy.GetComponent<Transform>();
			copy.SetActive(true);
			return copy;
		}
	}

	/// <summary>
	/// A part of a GameObject; it shares the object's name, tag and transform.
	/// </summary>
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		internal override bool IsGone => gameObject is null || gameObject.destroyed;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public bool CompareTag(string tag) => gameObject.CompareTag(tag);

		internal virtual Component Clone() => (Component)MemberwiseClone();
	}

	/// <summary>
	/// Position, rotation and scale of a GameObject.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	/// <summary>
	/// A component that can be switched off.
	/// </summary>
	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	/// <summary>
	/// Base of the game's scripts. The host finds their messages (Awake, Start, Update...) by name.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public static void print(object message) => Console.WriteLine(message);

		public void Invoke(string methodName, float time) => Host.Schedule(this, methodName, time);

		internal override Component Clone()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Clone();
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	/// <summary>
	/// Data that lives outside the scene.
	/// </summary>
	public class ScriptableObject : Object
	{
	}

	/// <summary>
	/// A script for an animator state; nothing calls it here.
	/// </summary>
	public class StateMachineBehaviour : ScriptableObject
	{
	}
}
