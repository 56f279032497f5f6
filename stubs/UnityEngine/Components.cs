// Stand-in for the Unity engine's components and plain physics: geometric raycasts and overlaps against
// sphere and box colliders, trigger contacts, rigidbody velocity with drag and explosion pushes. No gravity
// and no collision response.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Material
	{
		public Texture mainTexture;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Vector2 mainTextureOffset;
		internal Material Copy() { return (Material)MemberwiseClone(); }
	}

	public class Renderer : Component
	{
		Material m;
		public Material material { get { return m ?? (m = new Material()); } }
		internal override Component Clone()
		{
			Renderer r = (Renderer)base.Clone();
			if (m != null) r.m = m.Copy();
			return r;
		}
	}

	public class Light : Component { public float intensity = 1f; }

	public class AudioSource : Component
	{
		public float volume = 1f;
		public bool isPlaying;
		/// <summary>
		/// isPlaying stays true from then on, whereas in Unity it turns false when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	public class TextMesh : Component { public string text = ""; }

	public class ParticleEmitter : Component { public bool emit = true; }

	public struct Keyframe
	{
		public float time, value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	public class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
		/// <summary>
		/// This stub interpolates linearly between keys. Unity uses the keys' tangents instead,
		/// which are flat with this constructor, so the curve eases in and out.
		/// </summary>
		public float Evaluate(float time)
		{
			if (keys.Length == 0) return 0;
			if (time <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
				if (time <= keys[i].time)
				{
					Keyframe a = keys[i - 1], b = keys[i];
					return a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time);
				}
			return keys[keys.Length - 1].value;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, centerOfMass;
		public float mass = 1f, drag;
		/// <summary>
		/// The push is added straight to the velocity as force / mass. Unity's default
		/// ForceMode.Force spreads it over a physics step. There is also no gravity here, unlike
		/// Unity.
		/// </summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			Vector3 d = transform.position - explosionPosition;
			if (d.magnitude > explosionRadius) return;
			Vector3 dir = (transform.position - (explosionPosition - Vector3.up * upwardsModifier)).normalized;
			velocity = velocity + dir * (explosionForce * (1 - d.magnitude / explosionRadius) / mass);
		}
	}

	public abstract class Collider : Component
	{
		public bool isTrigger;
		internal bool live { get { return enabled && !destroyed && go.self && !go.prefab && !go.destroyed; } }
		internal abstract Vector3 Centre { get; }
		internal abstract float Reach { get; }
		/// <summary>The point of the collider nearest to p (p itself when inside).</summary>
		internal abstract Vector3 Closest(Vector3 p);
		/// <summary>Distance along the ray to the surface, or -1 when missed or starting inside.</summary>
		internal abstract float Hit(Ray r);
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal override Vector3 Centre { get { return transform.TransformPoint(center); } }
		internal override float Reach { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); } }
		internal override Vector3 Closest(Vector3 p)
		{
			Vector3 d = p - Centre;
			return d.magnitude <= Reach ? p : Centre + d.normalized * Reach;
		}
		internal override float Hit(Ray r)
		{
			Vector3 o = r.origin - Centre;
			float b = Vector3.Dot(o, r.direction), c = Vector3.Dot(o, o) - Reach * Reach, disc = b * b - c;
			if (c <= 0 || disc < 0) return -1;
			float t = -b - (float)Math.Sqrt(disc);
			return t >= 0 ? t : -1;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 Centre { get { return transform.TransformPoint(center); } }
		internal override float Reach { get { return Vector3.Scale(size, transform.lossyScale).magnitude / 2; } }
		internal override Vector3 Closest(Vector3 p)
		{
			Vector3 l = transform.InverseTransformPoint(p) - center, h = size / 2;
			return transform.TransformPoint(center + new Vector3(Mathf.Clamp(l.x, -h.x, h.x), Mathf.Clamp(l.y, -h.y, h.y), Mathf.Clamp(l.z, -h.z, h.z)));
		}
		internal override float Hit(Ray r)
		{
			Vector3 o = transform.InverseTransformPoint(r.origin) - center;
			Vector3 d = transform.InverseTransformPoint(r.origin + r.direction) - center - o, h = size / 2;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { h.x, h.y, h.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-9f) { if (Math.Abs(os[i]) > hs[i]) return -1; continue; }
				float a = (-hs[i] - os[i]) / ds[i], b = (hs[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(a, b)); far = Math.Min(far, Math.Max(a, b));
			}
			return near <= far && near >= 0 ? near : -1;
		}
	}

	public class Camera : Component
	{
		public float fieldOfView = 60f;
		float Half { get { return (float)Math.Tan(fieldOfView * Math.PI / 360); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			return transform.position + transform.rotation * new Vector3((v.x * 2 - 1) * Half * Aspect * v.z, (v.y * 2 - 1) * Half * v.z, v.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3((l.x / (l.z * Half * Aspect) + 1) / 2 * Screen.width, (l.y / (l.z * Half) + 1) / 2 * Screen.height, l.z);
		}
		public Ray ScreenPointToRay(Vector3 s)
		{
			Vector3 w = ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, 1));
			return new Ray(transform.position, w - transform.position);
		}
	}

	public static class Physics
	{
		internal static IEnumerable<Collider> Live()
		{
			foreach (GameObject g in Engine.objects.ToArray())
				foreach (Component c in g.comps) if (c is Collider k && k.live) yield return k;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			foreach (Collider c in Live())
			{
				float t = c.Hit(ray);
				if (t >= 0 && t < hitInfo.distance) hitInfo = new RaycastHit { collider = c, distance = t, point = ray.GetPoint(t) };
			}
			return hitInfo.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			List<Collider> found = new List<Collider>();
			foreach (Collider c in Live()) if (Vector3.Distance(c.Closest(position), position) <= radius) found.Add(c);
			return found.ToArray();
		}

		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		/// <summary>
		/// This stub sends only OnTriggerEnter, for any touching pair and without needing a
		/// Rigidbody. Unity requires a Rigidbody on one of the pair and also sends Stay and Exit
		/// messages.
		/// </summary>
		internal static void Step(float dt)
		{
			foreach (GameObject g in Engine.objects.ToArray())
			{
				Rigidbody b = g.self && !g.destroyed ? g.GetComponent<Rigidbody>() : null;
				if (b == null) continue;
				g.transform.position = g.transform.position + b.velocity * dt;
				b.velocity = b.velocity * Math.Max(0f, 1f - b.drag * dt);
			}
			List<Collider> all = new List<Collider>(Live());
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (Collider t in all)
			{
				if (!t.isTrigger) continue;
				foreach (Collider o in all)
				{
					if (o.go == t.go || !Touch(t, o) || now.Contains((o, t))) continue;
					now.Add((t, o));
					if (contacts.Contains((t, o))) continue;
					if (t.live && o.live) { t.go.SendMessage("OnTriggerEnter", o, SendMessageOptions.DontRequireReceiver); o.go.SendMessage("OnTriggerEnter", t, SendMessageOptions.DontRequireReceiver); }
				}
			}
			contacts = now;
		}

		/// <summary>
		/// Box against box only tests a's bounding-sphere radius around its centre, which is looser
		/// than Unity's exact overlap.
		/// </summary>
		static bool Touch(Collider a, Collider b)
		{
			if (b is SphereCollider) return Vector3.Distance(a.Closest(b.Centre), b.Centre) <= b.Reach;
			return Vector3.Distance(b.Closest(a.Centre), a.Centre) <= a.Reach;
		}

		internal static void Clear() { contacts.Clear(); }
	}
}
