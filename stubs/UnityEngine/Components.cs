// Stand-in for the Unity engine: built-in components and assets (animation, audio, rendering, particles,
// colliders, character controller, rigidbody, camera, textures, WWW). Nothing is drawn, heard or simulated
// beyond moving transforms; each keeps the state the scripts set and read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public sealed class AnimationEvent
	{
		public float time;
		public string functionName;
		public string stringParameter;
	}

	public sealed class AnimationClip : Object
	{
		public float length = 1f;
		public WrapMode wrapMode;
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
		public void AddEvent(AnimationEvent e)
		{
			int i = events.FindIndex(x => x.time > e.time);
			events.Insert(i < 0 ? events.Count : i, e);
		}
	}

	[Serializable]
	public sealed class AnimationState
	{
		internal Animation owner;
		internal List<Transform> mixing = new List<Transform>();
		public string name;
		public AnimationClip clip;
		public float speed = 1f, weight = 1f, time;
		public int layer;
		public WrapMode wrapMode;
		public bool enabled;
		public float length { get { return clip.length; } }
		public float normalizedTime { get { return length > 0f ? time / length : 0f; } set { time = value * length; } }
		public void AddMixingTransform(Transform mix) { AddMixingTransform(mix, true); }
		public void AddMixingTransform(Transform mix, bool recursive) { mixing.Add(mix); }
	}

	/// Named clips registered with AddClip; playing states advance by deltaTime * speed and send their clip's events.
	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();
		public AnimationClip clip;
		public WrapMode wrapMode;

		public void AddClip(AnimationClip c, string newName)
		{
			AnimationState s = this[newName];
			if (s == null) { s = new AnimationState(); states.Add(s); }
			s.owner = this; s.clip = c; s.name = newName; s.wrapMode = c.wrapMode;
			if (clip == null) clip = c;
		}
		public AnimationState this[string stateName]
		{
			get { foreach (AnimationState s in states) if (s.name == stateName) return s; return null; }
		}
		public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }

		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string stateName) { return Play(stateName, PlayMode.StopSameLayer); }
		// A state that is already playing keeps its time.
		public bool Play(string stateName, PlayMode mode)
		{
			AnimationState s = this[stateName];
			if (s == null)
			{
				Debug.LogWarning("The animation state " + stateName + " could not be played because it couldn't be found!");
				return false;
			}
			foreach (AnimationState o in states)
				if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) StopState(o);
			if (!s.enabled && s.time >= s.length) s.time = 0f;
			s.enabled = true;
			s.weight = 1f;
			return true;
		}
		public void CrossFade(string stateName) { Play(stateName); }
		public void CrossFade(string stateName, float fadeLength) { Play(stateName); }
		public void CrossFade(string stateName, float fadeLength, PlayMode mode) { Play(stateName, mode); }
		public void Stop() { foreach (AnimationState s in states) StopState(s); }
		public void Stop(string stateName) { AnimationState s = this[stateName]; if (s != null) StopState(s); }
		static void StopState(AnimationState s) { s.enabled = false; s.time = 0f; }
		public bool IsPlaying(string stateName) { AnimationState s = this[stateName]; return s != null && s.enabled; }
		public bool isPlaying { get { foreach (AnimationState s in states) if (s.enabled) return true; return false; } }

		internal override void Tick(float dt)
		{
			foreach (AnimationState s in states.ToArray())
			{
				if (!s.enabled) continue;
				float len = s.length, prev = s.time, now = prev + dt * s.speed;
				WrapMode mode = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode != WrapMode.Default ? wrapMode : WrapMode.Once;
				if ((mode == WrapMode.Loop || mode == WrapMode.PingPong) && len > 0f)
				{
					Fire(s, prev, Mathf.Min(now, len), false);
					while (now >= len) { now -= len; Fire(s, 0f, Mathf.Min(now, len), false); }
					s.time = now;
					continue;
				}
				Fire(s, prev, Mathf.Min(now, len), prev < len && now >= len);
				if (now < len) s.time = now;
				else if (mode == WrapMode.ClampForever) s.time = len;
				else StopState(s);
			}
		}

		// Sends the events of [from, to) (and at `to` when the clip reaches its end).
		void Fire(AnimationState s, float from, float to, bool atEnd)
		{
			foreach (AnimationEvent e in s.clip.events.ToArray())
				if (e.time >= from && (e.time < to || atEnd && e.time <= to) && !destroyed)
					gameObject.SendMessage(e.functionName, e.stringParameter, SendMessageOptions.RequireReceiver);
		}
	}

	public sealed class AudioClip : Object
	{
		public float length;
	}

	/// Silent: records the name of every clip it played (played), and isPlaying lasts for the clip's length unless looping.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool loop, mute;
		public readonly List<string> played = new List<string>();
		float elapsed;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			if (clip == null) return;
			isPlaying = true;
			elapsed = 0f;
			played.Add(clip.name);
		}
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip oneShot) { PlayOneShot(oneShot, 1f); }
		public void PlayOneShot(AudioClip oneShot, float volumeScale) { if (oneShot != null) played.Add(oneShot.name); }
		internal override void Tick(float dt)
		{
			elapsed += 1f / 60f;
			if (isPlaying && !loop && clip != null && clip.length > 0f && elapsed >= clip.length) isPlaying = false;
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		/// Reads the size of a PNG image; any other data leaves an 8x8 texture and answers false.
		public bool LoadImage(byte[] data)
		{
			bool png = data != null && data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G';
			width = png ? data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19] : 8;
			height = png ? data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23] : 8;
			return png;
		}
	}

	public class Material : Object
	{
		internal Renderer owner;
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = Vector2.one;
		public Material() { }
		public Material(Material source)
		{
			name = source.name; color = source.color; mainTexture = source.mainTexture;
			mainTextureOffset = source.mainTextureOffset; mainTextureScale = source.mainTextureScale;
		}
	}

	/// material gives this renderer its own copy of the shared material, as the engine does.
	public class Renderer : Component
	{
		Material shared;
		public bool enabled = true;
		public Material material
		{
			get
			{
				if (shared == null) shared = new Material();
				if (shared.owner != this) { shared = new Material(shared) { owner = this }; shared.name += " (Instance)"; }
				return shared;
			}
			set { shared = value; }
		}
	}
	public class MeshRenderer : Renderer { }

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { Play(true); }
		public void Play(bool withChildren) { foreach (ParticleSystem p in Family(withChildren)) p.isPlaying = true; }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { foreach (ParticleSystem p in Family(withChildren)) p.isPlaying = false; }
		ParticleSystem[] Family(bool withChildren) { return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this }; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }
		public virtual Vector3 ClosestPointOnBounds(Vector3 p) { return transform.position; }
	}
	/// Its bounds are the box around center, size (scaled, axis aligned).
	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		public override Vector3 ClosestPointOnBounds(Vector3 p)
		{
			Vector3 c = transform.TransformPoint(center), h = Vector3.Scale(size, transform.lossyScale) * 0.5f;
			return new Vector3(Mathf.Clamp(p.x, c.x - Mathf.Abs(h.x), c.x + Mathf.Abs(h.x)), Mathf.Clamp(p.y, c.y - Mathf.Abs(h.y), c.y + Mathf.Abs(h.y)), Mathf.Clamp(p.z, c.z - Mathf.Abs(h.z), c.z + Mathf.Abs(h.z)));
		}
	}

	[Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	/// Move shifts the transform; isGrounded is what the character's motor sets.
	public class CharacterController : Collider
	{
		public float height = 2f, radius = 0.5f, stepOffset = 0.3f, slopeLimit = 45f;
		public Vector3 center;
		public bool isGrounded { get; set; }
		public Vector3 velocity { get; private set; }
		public CollisionFlags collisionFlags { get; private set; }
		public CollisionFlags Move(Vector3 motion)
		{
			transform.position += motion;
			velocity = Time.deltaTime > 0f ? motion / Time.deltaTime : Vector3.zero;
			return collisionFlags = isGrounded ? CollisionFlags.Below : CollisionFlags.None;
		}
	}

	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	/// Integrates its velocities every frame (gravity, no collisions).
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1f;
		public bool useGravity = true, isKinematic;

		static Vector3 Change(Vector3 f, ForceMode mode, float mass)
		{
			float dt = Time.deltaTime;
			return mode == ForceMode.Force ? f * dt / mass : mode == ForceMode.Acceleration ? f * dt : mode == ForceMode.Impulse ? f / mass : f;
		}
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode) { velocity += Change(force, mode, mass); }
		public void AddTorque(Vector3 torque) { AddTorque(torque, ForceMode.Force); }
		public void AddTorque(Vector3 torque, ForceMode mode) { angularVelocity += Change(torque, mode, mass); }
		internal override void Tick(float dt)
		{
			if (isKinematic) return;
			if (useGravity) velocity += new Vector3(0f, -9.81f, 0f) * dt;
			transform.position += velocity * dt;
			float w = angularVelocity.magnitude;
			if (w > 0f) transform.rotation = Quaternion.AngleAxis(w * Mathf.Rad2Deg * dt, angularVelocity) * transform.rotation;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f, orthographicSize = 5f, nearClipPlane = 0.3f, farClipPlane = 1000f, depth;
		public bool orthographic;
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		/// The first enabled camera on an active object tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.All)
				{
					if (go.tag != "MainCamera" || !go.activeInHierarchy) continue;
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		/// Screen pixels (z = distance in front of the camera) to world space.
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float halfH = orthographic ? orthographicSize : p.z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float nx = p.x / Screen.width * 2f - 1f, ny = p.y / Screen.height * 2f - 1f;
			return transform.position + transform.rotation * new Vector3(nx * halfH * aspect, ny * halfH, p.z);
		}
	}

	public class Collision
	{
		public Collision() { }
		public Collision(Collider collider) { this.collider = collider; }
		public Collider collider;
		public Vector3 relativeVelocity;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public class ControllerColliderHit
	{
		public ControllerColliderHit() { }
		public ControllerColliderHit(Collider collider) { this.collider = collider; }
		public CharacterController controller;
		public Collider collider;
		public Vector3 point, normal, moveDirection;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	/// file: URLs are read from disk; every other URL ends with an error (no network).
	public class WWW : IDisposable
	{
		public readonly string url;
		public readonly string error;
		public readonly byte[] bytes;
		public bool isDone { get { return true; } }
		public WWW(string url)
		{
			this.url = url;
			if (!url.StartsWith("file:")) { error = "Couldn't resolve host name"; return; }
			try { bytes = File.ReadAllBytes(new Uri(url).LocalPath); }
			catch (Exception e) { error = e.Message; }
		}
		public string text { get { return bytes == null ? "" : Encoding.UTF8.GetString(bytes); } }
		public Texture2D texture
		{
			get
			{
				if (bytes == null) return null;
				Texture2D t = new Texture2D(2, 2) { name = url };
				t.LoadImage(bytes);
				return t;
			}
		}
		public void Dispose() { }
	}
}
