// Stand-in for the Unity engine: objects, components and the transform hierarchy that the game's scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
		internal bool destroyed;

		/// <summary>
		/// Casts the original to GameObject, so cloning a component throws an invalid cast here,
		/// while Unity clones the component's GameObject and returns the copy's component.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Host.Clone((GameObject)original, position, rotation);

		public static void Destroy(Object obj) => Host.Destroy(obj);

		public static void Destroy(Object obj, float t) => Host.DestroyLater(obj, t);
	}

	public class GameObject : Object
	{
		public string tag { get; set; } = "Untagged";
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = (Transform)Attach(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
			Host.objects.Add(this);
			foreach (Type type in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
				Host.Awake(Attach(type));
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Only stores the flag; Unity also calls OnEnable or OnDisable on the object's scripts
		/// when this changes whether they are active.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		internal Component Attach(Type type)
		{
			var component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			var component = (T)Attach(typeof(T));
			Host.Awake(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		public void SendMessage(string methodName) => Host.Send(this, methodName, new object[0]);

		public void SendMessage(string methodName, object value) => Host.Send(this, methodName, new[] { value });

		public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);

		public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started, awoken;

		public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);

		public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Host.Call(this, methodName, new object[0]));

		public void InvokeRepeating(string methodName, float time, float repeatRate) => Host.Repeat(this, methodName, time, repeatRate);
	}

	public class Transform : Component
	{
		Transform up;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 angles;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		public Vector3 localEulerAngles
		{
			get => angles;
			set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
		}

		static float Wrap(float a) => (a % 360 + 360) % 360 % 360;

		public Transform parent
		{
			get => up;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				up?.children.Remove(this);
				up = value;
				up?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		Vector3 lossyScale => up == null ? localScale : Vector3.Scale(up.lossyScale, localScale);

		public Quaternion rotation
		{
			get => up == null ? Quaternion.Euler(angles.x, angles.y, angles.z) : up.rotation * Quaternion.Euler(angles.x, angles.y, angles.z);
			set => localEulerAngles = (up == null ? value : up.rotation.Inverse() * value).eulerAngles;
		}

		public Vector3 position
		{
			get => up == null ? localPosition : up.position + up.rotation * Vector3.Scale(up.lossyScale, localPosition);
			set
			{
				if (up == null) { localPosition = value; return; }
				Vector3 local = up.rotation.Inverse() * (value - up.position), s = up.lossyScale;
				localPosition = new Vector3(local.x / s.x, local.y / s.y, local.z / s.z);
			}
		}

		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;

		/// <summary>
		/// relativeTo is ignored and the Euler angles are simply added, whereas Unity composes the
		/// rotation about local or world axes as Space says.
		/// </summary>
		public void Rotate(Vector3 eulers, Space relativeTo) => localEulerAngles = angles + eulers;

		public void Rotate(float x, float y, float z, Space relativeTo) => Rotate(new Vector3(x, y, z), relativeTo);
	}

	public class RectTransform : Transform { }

	public class Camera : Behaviour
	{
		public static Camera main => Host.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
			.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
	}

	public class Collider : Behaviour
	{
		public bool isTrigger { get; set; }
	}

	public class BoxCollider : Collider { }

	public class CapsuleCollider : Collider { }

	/// <summary>What the host hands to OnCollisionStay and OnCollisionExit: the other object.</summary>
	public class Collision
	{
		public Collision(Collider other) { gameObject = other.gameObject; }
		public GameObject gameObject { get; }
		public Transform transform => gameObject.transform;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic { get; set; }
	}

	public class RuntimeAnimatorController : Object { }

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
	}

	/// <summary>Keeps the name of the clip it was told to play.</summary>
	public class Animation : Behaviour
	{
		public string clip { get; private set; }

		public bool Play(string animation)
		{
			// Always returns true and plays nothing; Unity returns false when the Animation holds
			// no clip of that name.
			clip = animation;
			return true;
		}
	}

	public class AudioClip : Object { }

	/// <summary>Counts the one-shot plays of each clip by the clip's name.</summary>
	public class AudioSource : Behaviour
	{
		public readonly Dictionary<string, int> plays = new Dictionary<string, int>();
		public bool isPlaying { get; private set; }

		public void PlayOneShot(AudioClip clip)
		{
			plays[clip.name] = plays.GetValueOrDefault(clip.name) + 1;
			isPlaying = true;
		}

		public void Stop() => isPlaying = false;
	}

	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored and nothing gets added; Unity adds the required component when the
		/// script is added to a GameObject.
		/// </summary>
		public RequireComponent(Type requiredComponent) { }
	}

	public class ExecuteInEditMode : Attribute { }
}
