// Stand-in for Unity's object model: objects, game objects with their components, behaviours and transforms
// (parents and children, world and local position and rotation, the world pose kept on re-parenting).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		/// <summary>
		/// Only a GameObject can be passed here, and a component makes the cast throw. Unity
		/// destroys just that component.
		/// </summary>
		public static void Destroy (Object obj) { Engine.Destroy ((GameObject)obj); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive (bool value) { active = value; }
		public Camera camera { get { return GetComponent<Camera> (); } }

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : class
		{
			foreach (Component c in components)
				if (c is T t)
					return t;
			return null;
		}

		public T GetComponentInChildren<T> () where T : class
		{
			T found = activeInHierarchy ? GetComponent<T> () : null;
			foreach (Transform child in transform.children)
				found = found ?? child.gameObject.GetComponentInChildren<T> ();
			return found;
		}

		// Reaches every behaviour of this object that has the method (as NGUI's button messages do).
		public void SendMessage (string methodName, object value = null)
		{
			// A method that no behaviour has is silently skipped here, while Unity's default logs
			// an error that the message has no receiver.
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour)
					Engine.Call (c, methodName, value);
		}

		/// <summary>
		/// Matches the whole name only, while Unity's Find also takes a path such as a/b.
		/// </summary>
		public static GameObject Find (string name)
		{
			return Engine.objects.Find (go => go.name == name && go.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T> (); }
		public T GetComponentInChildren<T> () where T : class { return gameObject.GetComponentInChildren<T> (); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public void Rotate (Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler (eulerAngles); }

		public Transform Find (string name) { return children.Find (c => c.name == name); }

		public void LookAt (Transform target)
		{
			Vector3 d = target.position - position;
			double yaw = System.Math.Atan2 (d.x, d.z), pitch = -System.Math.Atan2 (d.y, System.Math.Sqrt (d.x * d.x + d.z * d.z));
			rotation = Quaternion.Euler ((float)(pitch * 180 / System.Math.PI), (float)(yaw * 180 / System.Math.PI), 0);
		}
	}
}
