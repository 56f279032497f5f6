// Stand-in for the Unity engine's objects: GameObject, Component, MonoBehaviour and Transform, with the
// per-object `active` flag of the engine's early versions (a child's own flag alone decides whether it runs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum Space { World, Self }

	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }
		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

		public static Object Instantiate(Object original) { return Engine.Copy(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Copy(original, position, rotation); }
		public static void Destroy(Object o) { Engine.destroyQueue.Add(o); }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> comps = new List<Component>();
		internal bool self = true, prefab;
		public override string name { get; set; }

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		internal GameObject() { }

		public Transform transform { get { return (Transform)comps[0]; } }

		public bool active
		{
			get { return self; }
			set { bool was = self; self = value; if (value && !was) Engine.Activate(this); }
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform t in transform.children.ToArray()) t.gameObject.SetActiveRecursively(state);
		}

		public static GameObject Find(string name)
		{
			// This stub matches only an object's whole name. Unity's Find also accepts a path of
			// names separated by '/'.
			foreach (GameObject g in Engine.objects) if (g.self && !g.destroyed && g.name == name) return g;
			return null;
		}

		public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.go = this;
			comps.Add(c);
			if (self && !prefab && !Engine.loading && !destroyed && c is MonoBehaviour m) Engine.Wake(m);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in comps) if (c is T t && !c.destroyed) return t;
			return null;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool got = false;
			foreach (Component c in comps.ToArray()) got |= Engine.Call(c, methodName, value);
			if (!got && options == SendMessageOptions.RequireReceiver) Console.Error.WriteLine("SendMessage " + methodName + " has no receiver on " + name);
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		/// <summary>
		/// This is a plain field here. Setting it false neither calls OnDisable nor stops the
		/// Update calls that Engine sends, unlike Unity, which stops updating a disabled behaviour.
		/// </summary>
		public bool enabled = true;
		public GameObject gameObject { get { return go; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public Transform transform { get { return go.transform; } }
		public Renderer renderer { get { return go.GetComponent<Renderer>(); } }
		public AudioSource audio { get { return go.GetComponent<AudioSource>(); } }
		public Light light { get { return go.GetComponent<Light>(); } }
		public Camera camera { get { return go.GetComponent<Camera>(); } }
		public Rigidbody rigidbody { get { return go.GetComponent<Rigidbody>(); } }
		public Collider collider { get { return go.GetComponent<Collider>(); } }
		public ParticleEmitter particleEmitter { get { return go.GetComponent<ParticleEmitter>(); } }

		public void SendMessage(string methodName, SendMessageOptions options) { go.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver) { go.SendMessage(methodName, value, options); }

		public T[] GetComponentsInChildren<T>() where T : class
		{
			List<T> found = new List<T>();
			Collect(transform, found);
			return found.ToArray();
		}
		static void Collect<T>(Transform t, List<T> found) where T : class
		{
			if (!t.go.self) return;
			foreach (Component c in t.go.comps) if (c is T x) found.Add(x);
			foreach (Transform ch in t.children) Collect(ch, found);
		}

		internal virtual Component Clone() { Component c = (Component)MemberwiseClone(); c.go = null; return c; }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Component
	{
		internal class Timer { public string method; public float due, rate; public IEnumerator routine; public int frame; }
		internal List<Timer> timers = new List<Timer>();
		internal bool awoken, started;

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			timers.Add(new Timer { method = methodName, due = Time.time + time, rate = repeatRate });
		}
		public bool IsInvoking(string methodName) { return timers.Exists(t => t.method == methodName); }

		public void StartCoroutine(IEnumerator routine)
		{
			Timer t = new Timer { routine = routine };
			if (Engine.Step(t)) timers.Add(t);
		}

		internal override Component Clone()
		{
			MonoBehaviour m = (MonoBehaviour)base.Clone();
			m.timers = new List<Timer>();
			m.awoken = m.started = false;
			return m;
		}
	}

	public class Transform : Component
	{
		internal Transform p;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return p; }
			set
			{
				Vector3 pos = position; Quaternion rot = rotation;
				if (p != null) p.children.Remove(this);
				p = value;
				if (p != null) p.children.Add(this);
				// This stub keeps only the world position and rotation across the reparent and
				// leaves localScale as it was. Unity also adjusts the local scale so that the
				// world scale stays the same.
				position = pos; rotation = rot;
			}
		}

		public Vector3 lossyScale { get { return p == null ? localScale : Vector3.Scale(p.lossyScale, localScale); } }
		public Quaternion rotation
		{
			get { return p == null ? localRotation : p.rotation * localRotation; }
			set { localRotation = p == null ? value : Quaternion.Inverse(p.rotation) * value; }
		}
		public Vector3 position
		{
			get { return p == null ? localPosition : p.TransformPoint(localPosition); }
			set { localPosition = p == null ? value : p.InverseTransformPoint(value); }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint(Vector3 v) { return position + rotation * Vector3.Scale(lossyScale, v); }
		public Vector3 InverseTransformPoint(Vector3 v)
		{
			Vector3 l = Quaternion.Inverse(rotation) * (v - position), s = lossyScale;
			return new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
		}

		public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
		public void LookAt(Transform target, Vector3 worldUp) { LookAt(target.position, worldUp); }
		public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 d = worldPosition - position;
			if (d.magnitude > 1e-5f) rotation = Quaternion.LookRotation(d, worldUp);
		}
		public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
		public void Translate(Vector3 translation, Space relativeTo)
		{
			position = position + (relativeTo == Space.Self ? rotation * translation : translation);
		}
		public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles, Space.Self); }
		public void Rotate(Vector3 eulerAngles, Space relativeTo)
		{
			if (relativeTo == Space.Self) localRotation = localRotation * Quaternion.Euler(eulerAngles);
			else rotation = Quaternion.Euler(eulerAngles) * rotation;
		}

		internal override Component Clone()
		{
			Transform t = (Transform)base.Clone();
			t.p = null;
			t.children = new List<Transform>();
			return t;
		}
	}
}
