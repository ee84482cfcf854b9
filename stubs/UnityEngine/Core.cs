// Stand-in for UnityEngine's object model (Unity does not run here): Object, GameObject,
// Component, Transform, Behaviour and MonoBehaviour, with the scene kept by Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;

		internal readonly int id = ++lastId;

		internal bool destroyed;

		public string name;

		static bool IsNull(Object o) => o is null || o.destroyed;

		public static implicit operator bool(Object o) => !IsNull(o);
		public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object other ? this == other : o == null && IsNull(this);
		public override int GetHashCode() => id;

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) => Destroy(obj, 0);

		public static void Destroy(Object obj, float t)
		{
			if (obj)
			{
				Host.destroys.Add((obj, Time.time + t));
			}
		}

		/// <summary>Clones the object of original with its components and children, names the
		/// clone "name(Clone)" and returns the same kind as original.</summary>
		public static Object Instantiate(Object original) => Host.Instantiate(original);
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public readonly Transform transform;

		public bool active = true;

		public string tag = "Untagged";

		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			Host.scene.Add(this);
			transform = (Transform)AddComponent(typeof(Transform));
		}

		public Animation animation => (Animation)GetComponent(typeof(Animation));

		public Light light => (Light)GetComponent(typeof(Light));

		public bool CompareTag(string tag) => this.tag == tag;

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		/// <summary>Adds first what the type's [RequireComponent] asks for and the object lacks.</summary>
		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent required in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(required.type) == null)
				{
					AddComponent(required.type);
				}
			}
			// Unlike Unity, which calls Awake on a new MonoBehaviour of an active object inside
			// AddComponent, this stub leaves Awake to the next Host frame.
			Component component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name) => Host.scene.FirstOrDefault(g => g.active && g.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public Animation animation => gameObject.animation;

		public Collider collider => (Collider)GetComponent(typeof(Collider));

		public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));

		public Component GetComponent(Type type) => gameObject.GetComponent(type);

		public Component GetComponent(string type) => gameObject.GetComponent(type);

		/// <summary>Calls the named method on every script of the object.</summary>
		public void SendMessage(string methodName, SendMessageOptions options) => Host.Send(gameObject, methodName, null);

		public void SendMessage(string methodName, object value, SendMessageOptions options) => Host.Send(gameObject, methodName, value);

		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	/// <summary>Keeps the world pose; children follow their parent's moves and turns.</summary>
	public sealed class Transform : Component
	{
		Vector3 worldPosition;

		Quaternion worldRotation = Quaternion.identity;

		Transform parentTransform;

		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get => worldPosition;
			set
			{
				Vector3 delta = value - worldPosition;
				worldPosition = value;
				foreach (Transform child in children)
				{
					child.position += delta;
				}
			}
		}

		public Quaternion rotation
		{
			get => worldRotation;
			set
			{
				Quaternion turn = value * Quaternion.Inverse(worldRotation);
				worldRotation = value;
				foreach (Transform child in children)
				{
					child.position = worldPosition + turn * (child.worldPosition - worldPosition);
					child.rotation = turn * child.worldRotation;
				}
			}
		}

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public void Translate(Vector3 translation) => position += worldRotation * translation;

		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));

		public void Rotate(Vector3 eulerAngles) => rotation = worldRotation * Quaternion.Euler(eulerAngles);

		public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));

		public Vector3 TransformDirection(Vector3 direction) => worldRotation * direction;

		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - this.worldPosition);
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Setting enabled only stores the flag; in Unity, switching it on a MonoBehaviour also
		/// calls that script's OnEnable or OnDisable.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Runs to the first yield at once; the rest resumes in later frames.</summary>
		public void StartCoroutine(IEnumerator routine) => Host.Run(this, routine, null);

		public void StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);

		/// <summary>Started by name, so that StopCoroutine(name) can stop it.</summary>
		public void StartCoroutine(string methodName) =>
			Host.Run(this, (IEnumerator)Host.Methods(GetType(), methodName)[0].Invoke(this, null), methodName);

		public void StopCoroutine(string methodName) => Host.routines.ForEach(r => r.stopped |= r.owner == this && r.name == methodName);

		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });

		public void CancelInvoke() => Host.invokes.RemoveAll(i => i.owner == this);

		public static void print(object message) => Console.WriteLine(message);

		internal override Component Copy()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;

		public RequireComponent(Type requiredComponent) => type = requiredComponent;
	}

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}

	public enum SendMessageOptions { DontRequireReceiver }

	public enum WrapMode { Once = 1, Loop = 2 }

	[Flags]
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4, CollidedBelow = 4 }
}
