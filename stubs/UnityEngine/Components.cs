// Stand-in for the Unity engine's built-in components: colliders, Rigidbody, audio, Animation,
// Animator, Camera, Light and NavMeshAgent. Plain state; Host moves bodies and agents and sends the
// physics messages. No rendering, no sound.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public abstract class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger;
		public abstract Bounds bounds { get; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), transform.TransformSize(size)); } }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public override Bounds bounds
		{
			get
			{
				Vector3 s = transform.TransformSize(Vector3.one);
				return new Bounds(transform.TransformPoint(center), Vector3.one * (2 * radius * Math.Max(s.x, Math.Max(s.y, s.z))));
			}
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public float angularDrag = 0.05f;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { }
		public void Play() { }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1, weight, time;
		public bool enabled;
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour
	{
		public WrapMode wrapMode;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState { name = name };
				return s;
			}
		}
		public bool Play(string animation) { playing = animation; this[animation].enabled = true; return true; }
		public void Stop() { playing = null; }
		public bool IsPlaying(string name) { return playing == name; }
		internal override void Copied() { states = new Dictionary<string, AnimationState>(); }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool b) && b; }
		public void SetBool(string name, bool value) { bools[name] = value; }
		internal override void Copied() { bools = new Dictionary<string, bool>(bools); }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000;
		public float aspect { get { return Screen.width / (float)Screen.height; } }
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		internal Vector3? target;
		public bool SetDestination(Vector3 target) { this.target = target; return true; }
	}
}
