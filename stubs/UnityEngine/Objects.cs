// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform, Camera and the small components that the game uses. Unity cannot be had here; this
// holds only what the game and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		/// <summary>False for a missing or destroyed object, as in Unity.</summary>
		public static implicit operator bool(Object o) => o is not null && !o.destroyed;

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object o) => Engine.doomed.Add(o);

		/// <summary>Copies a GameObject and its components field by field.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var from = (GameObject)original;
			var copy = new GameObject(from.name + "(Clone)") { tag = from.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var c in from.components.Where(c => c is not Transform))
				copy.Attach((Component)c.MemberwiseClone());
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool self = true;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = Attach(new Transform());
			Engine.objects.Add(this);
		}

		public bool activeSelf => self;
		public bool activeInHierarchy => self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public bool active { get => activeInHierarchy; set => SetActive(value); }

		public void SetActive(bool value)
		{
			self = value;
			Engine.Sync();
		}

		internal T Attach<T>(T c) where T : Component
		{
			c.gameObject = this;
			if (c is MonoBehaviour b)
				b.awoken = b.live = b.started = false;
			// Unity's serializer never leaves a public GUIStyle field null.
			foreach (var f in c.GetType().GetFields().Where(f => f.FieldType == typeof(GUIStyle) && f.GetValue(c) == null))
				f.SetValue(c, new GUIStyle());
			components.Add(c);
			Engine.Sync();
			return c;
		}

		public T AddComponent<T>() where T : Component, new() => Attach(new T());
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		public static GameObject Find(string name) => Engine.Active().FirstOrDefault(g => g.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Active().Where(g => g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public sealed class Transform : Component
	{
		Transform up;
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;

		/// <summary>Setting it keeps the world position and rotation; afterwards the child follows.</summary>
		public Transform parent
		{
			get => up;
			set { var p = position; var r = rotation; up = value; position = p; rotation = r; }
		}

		public Vector3 position
		{
			get => up == null ? localPosition : up.position + up.rotation * localPosition;
			set => localPosition = up == null ? value : Quaternion.Inverse(up.rotation) * (value - up.position);
		}

		public Quaternion rotation
		{
			get => up == null ? localRotation : up.rotation * localRotation;
			set => localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value;
		}

		public Vector3 forward => rotation * Vector3.forward;

		public Vector3 eulerAngles => rotation.eulerAngles;
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, live, started;

		public static void print(object message) => Debug.Log(message);

		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));

		public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Send(this, methodName));

		/// <summary>Runs to the first yield now; the rest resumes after Update.</summary>
		public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A perspective camera with a 60 degree vertical view.</summary>
	public sealed class Camera : Behaviour
	{
		/// <summary>z is the distance in front of the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float half = MathF.Tan(MathF.PI / 6) * p.z;
			var local = new Vector3((p.x / Screen.width * 2 - 1) * half * Screen.width / Screen.height, (p.y / Screen.height * 2 - 1) * half, p.z);
			return transform.position + transform.rotation * local;
		}
	}

	public sealed class AudioSource : Behaviour { public bool mute; }
	public sealed class AudioClip : Object { }
	public sealed class Animator : Behaviour { }
	public sealed class GUITexture : Behaviour { public Rect pixelInset; }

	/// <summary>A blank placeholder: the game's art is missing, so a texture is only its path.</summary>
	public sealed class Texture2D : Object { }
}
