// Stand-in for the Unity engine: built-in components and assets (animation, audio, rendering, particles,
// colliders, character controller, rigidbody, camera, textures, WWW). Nothing is drawn, heard or simulated
// beyond moving transforms; each keeps the state the scripts set and read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum WrapMode { Once = 1, Loop = 2, ClampForever = 8 }

	public sealed class AnimationEvent
	{
		public float time;
		public string functionName;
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
		internal List<Transform> mixing = new List<Transform>();
		internal AnimationClip clip;
		internal float weight = 1f, time;
		public string name;
		public float speed = 1f;
		public int layer;
		public WrapMode wrapMode;
		public bool enabled;
		internal float length { get { return clip.length; } }
		public float normalizedTime { get { return length > 0f ? time / length : 0f; } internal set { time = value * length; } }
		public void AddMixingTransform(Transform mix) { mixing.Add(mix); }
	}

	/// Named clips registered with AddClip; playing states advance by deltaTime * speed and send their clip's events.
	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();

		public void AddClip(AnimationClip c, string newName)
		{
			AnimationState s = this[newName];
			if (s == null) { s = new AnimationState(); states.Add(s); }
			s.clip = c; s.name = newName; s.wrapMode = c.wrapMode;
		}
		public AnimationState this[string stateName]
		{
			get { foreach (AnimationState s in states) if (s.name == stateName) return s; return null; }
		}
		public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }

		public bool Play(string stateName) { return Play(stateName, false); }
		// A state that is already playing keeps its time.
		internal bool Play(string stateName, bool stopAll)
		{
			AnimationState s = this[stateName];
			if (s == null)
			{
				Debug.LogWarning("The animation state " + stateName + " could not be played because it couldn't be found!");
				return false;
			}
			foreach (AnimationState o in states)
				if (o != s && (stopAll || o.layer == s.layer)) StopState(o);
			if (!s.enabled && s.time >= s.length) s.time = 0f;
			s.enabled = true;
			s.weight = 1f;
			return true;
		}
		internal void Stop() { foreach (AnimationState s in states) StopState(s); }
		public void Stop(string stateName) { AnimationState s = this[stateName]; if (s != null) StopState(s); }
		static void StopState(AnimationState s) { s.enabled = false; s.time = 0f; }
		internal bool IsPlaying(string stateName) { AnimationState s = this[stateName]; return s != null && s.enabled; }

		internal override void Tick(float dt)
		{
			foreach (AnimationState s in states.ToArray())
			{
				if (!s.enabled) continue;
				float len = s.length, prev = s.time, now = prev + dt * s.speed;
				if (s.wrapMode == WrapMode.Loop && len > 0f)
				{
					Fire(s, prev, Mathf.Min(now, len), false);
					while (now >= len) { now -= len; Fire(s, 0f, Mathf.Min(now, len), false); }
					s.time = now;
					continue;
				}
				Fire(s, prev, Mathf.Min(now, len), prev < len && now >= len);
				if (now < len) s.time = now;
				else if (s.wrapMode == WrapMode.ClampForever) s.time = len;
				else StopState(s);
			}
		}

		// Sends the events of [from, to) (and at `to` when the clip reaches its end).
		void Fire(AnimationState s, float from, float to, bool atEnd)
		{
			foreach (AnimationEvent e in s.clip.events.ToArray())
				if (e.time >= from && (e.time < to || atEnd && e.time <= to) && !destroyed && !Engine.Send(gameObject, e.functionName, null))
					Debug.LogError("SendMessage " + e.functionName + " has no receiver!");
		}
	}

	public sealed class AudioClip : Object { }

	/// Silent: records the name of every clip it played (played); isPlaying lasts from Play to Stop.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public readonly List<string> played = new List<string>();
		public bool isPlaying { get; private set; }

		public void Play()
		{
			if (clip == null) return;
			isPlaying = true;
			played.Add(clip.name);
		}
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip oneShot, float volumeScale) { if (oneShot != null) played.Add(oneShot.name); }
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Material : Object
	{
		internal Renderer owner;
		public Vector2 mainTextureOffset;
		internal Material() { }
		internal Material(Material source) { name = source.name; mainTextureOffset = source.mainTextureOffset; }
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
		}
	}
	public class MeshRenderer : Renderer { }

	/// Nothing is drawn, so playing or stopping shows nothing.
	public class ParticleSystem : Component
	{
		public void Play() { }
		public void Stop() { }
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public virtual Vector3 ClosestPointOnBounds(Vector3 p) { return transform.position; }
	}
	/// Its bounds are the unit box around its position, scaled (axis aligned).
	public class BoxCollider : Collider
	{
		public override Vector3 ClosestPointOnBounds(Vector3 p)
		{
			Vector3 c = transform.position, h = transform.lossyScale * 0.5f;
			return new Vector3(Mathf.Clamp(p.x, c.x - Mathf.Abs(h.x), c.x + Mathf.Abs(h.x)), Mathf.Clamp(p.y, c.y - Mathf.Abs(h.y), c.y + Mathf.Abs(h.y)), Mathf.Clamp(p.z, c.z - Mathf.Abs(h.z), c.z + Mathf.Abs(h.z)));
		}
	}

	/// Move shifts the transform; isGrounded is what the character's motor sets.
	public class CharacterController : Collider
	{
		internal bool isGrounded { get; set; }
		public void Move(Vector3 motion) { transform.position += motion; }
	}

	public enum ForceMode { Impulse = 1 }

	/// A body of unit mass that integrates its velocities every frame (gravity, no collisions).
	public class Rigidbody : Component
	{
		Vector3 velocity, angularVelocity;

		/// An impulse: the velocity changes at once.
		public void AddForce(Vector3 force, ForceMode mode) { velocity += force; }
		/// A force: the spin changes over this frame.
		public void AddTorque(Vector3 torque) { angularVelocity += torque * Time.deltaTime; }
		internal override void Tick(float dt)
		{
			velocity += new Vector3(0f, -9.81f, 0f) * dt;
			transform.position += velocity * dt;
			float w = angularVelocity.magnitude;
			if (w > 0f) transform.rotation = Quaternion.AngleAxis(w * Mathf.Rad2Deg * dt, angularVelocity) * transform.rotation;
		}
	}

	/// A perspective camera with a 60 degree field of view.
	public class Camera : Behaviour
	{
		const float FieldOfView = 60f;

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
			float halfH = p.z * Mathf.Tan(FieldOfView * 0.5f * Mathf.Deg2Rad), aspect = (float)Screen.width / Screen.height;
			float nx = p.x / Screen.width * 2f - 1f, ny = p.y / Screen.height * 2f - 1f;
			return transform.position + transform.rotation * new Vector3(nx * halfH * aspect, ny * halfH, p.z);
		}
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class ControllerColliderHit
	{
		public ControllerColliderHit(Collider collider) { this.collider = collider; }
		public Collider collider;
	}

	/// Done at once: a file: URL of a file on disk gives a texture named after it; every other URL fails (no network), leaving none.
	public class WWW
	{
		readonly string url;
		readonly bool found;
		public WWW(string url)
		{
			this.url = url;
			Uri u;
			found = Uri.TryCreate(url, UriKind.Absolute, out u) && u.IsFile && File.Exists(u.LocalPath);
		}
		public Texture2D texture { get { return found ? new Texture2D { name = url } : null; } }
	}
}
