// Stand-in for the Unity engine (UnityEngine): objects, components, behaviours and transforms.
// It is not Unity. It holds only the members the game's scripts call, plus what the start needs
// to build a scene and drive frames (see Engine.cs); it draws nothing.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>As in Unity, a destroyed object equals null.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o && this == o; }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>Copies a prefab (a GameObject) with its children and components into the scene.</summary>
		public static Object Instantiate(Object original)
		{
			GameObject copy = ((GameObject)original).Clone();
			copy.name += "(Clone)";
			Engine.Activate(copy);
			return copy;
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) { Engine.Destroy((GameObject)obj); }

		/// <summary>Finds a component on an active object of the scene, a disabled behaviour included.</summary>
		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.Objects(null).SelectMany(g => g.components).OfType<T>().ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		bool active = true;

		/// <summary>A new object stands at the root of the scene, as in Unity.</summary>
		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Engine.roots.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			if (component is MonoBehaviour behaviour && Engine.IsLive(behaviour)) Engine.Enable(behaviour);
			return component;
		}

		/// <summary>Behaviours that become active get Awake and OnEnable; those that stop, OnDisable.</summary>
		public void SetActive(bool value)
		{
			List<MonoBehaviour> before = Engine.Live(this);
			active = value;
			List<MonoBehaviour> after = Engine.Live(this);
			foreach (MonoBehaviour b in before.Except(after)) Engine.Send(b, "OnDisable");
			foreach (MonoBehaviour b in after.Except(before)) Engine.Enable(b);
		}

		public static GameObject Find(string name) { return Engine.Objects(null).FirstOrDefault(g => g.name == name); }

		public static GameObject FindGameObjectWithTag(string tag) { return Engine.Objects(null).FirstOrDefault(g => g.tag == tag); }

		internal GameObject Clone()
		{
			GameObject copy = new GameObject(name) { tag = tag, active = active };
			copy.components = components.Select(c => c.Clone(copy)).ToList();
			foreach (Transform child in transform) child.gameObject.Clone().transform.SetParent(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		internal virtual Component Clone(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get { return on; }
			set
			{
				MonoBehaviour behaviour = this as MonoBehaviour;
				bool wasLive = behaviour != null && Engine.IsLive(behaviour);
				on = value;
				if (behaviour == null || wasLive == Engine.IsLive(behaviour)) return;
				if (wasLive) Engine.Send(behaviour, "OnDisable");
				else Engine.Enable(behaviour);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Runs the named method (private too) at once up to its first yield.</summary>
		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			return Engine.StartCoroutine(this, methodName, value);
		}

		internal override Component Clone(GameObject owner)
		{
			MonoBehaviour copy = (MonoBehaviour)base.Clone(owner);
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
		internal bool afterPhysics;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForFixedUpdate { }

	/// <summary>World values go through the parents; setting one sets the local value to match.</summary>
	public sealed class Transform : Component, IEnumerable
	{
		internal Transform parent;
		List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
			set { localPosition = parent == null ? value : parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }

		public Vector3 TransformPoint(Vector3 local) { return position + rotation * Vector3.Scale(lossyScale, local); }

		public Vector3 InverseTransformPoint(Vector3 world)
		{
			Vector3 v = Quaternion.Inverse(rotation) * (world - position);
			Vector3 s = lossyScale;
			return new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
		}

		/// <summary>Keeps the local values, as Unity's SetParent(parent, false).</summary>
		public void SetParent(Transform newParent)
		{
			Detach();
			parent = newParent;
			if (parent != null) parent.children.Add(this);
			else Engine.roots.Add(gameObject);
		}

		internal void Detach()
		{
			if (parent != null) parent.children.Remove(this);
			else Engine.roots.Remove(gameObject);
		}

		/// <summary>Yields the direct children.</summary>
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		internal override Component Clone(GameObject owner)
		{
			Transform copy = (Transform)base.Clone(owner);
			copy.parent = null;
			copy.children = new List<Transform>();
			return copy;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log.Add("Debug.Log: " + message); }
	}

	public static class Application
	{
		/// <summary>The scene is destroyed at the end of the frame and the one registered under that name is built again.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
	}
}
