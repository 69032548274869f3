// A plain stand-in for the Unity engine: sound, animation and 2D physics components. Nothing is
// heard or drawn; what is played is recorded.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public class Sprite : Object { }

	public class AudioSource : Behaviour
	{
		/// <summary>The stand-in's own record of every sound played: the source, the clip and its volume.</summary>
		public static readonly List<(AudioSource source, AudioClip clip, float volume)> played = new List<(AudioSource, AudioClip, float)>();
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;

		public void Play()
		{
			Record(clip, volume);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Record(clip, volume * volumeScale);
		}

		void Record(AudioClip c, float v)
		{
			played.Add((this, c, v));
			Debug.Log("Sound: " + (c ? c.name : "no clip") + " on " + name);
		}
	}

	public class Animator : Behaviour
	{
		/// <summary>How far the animation has run from its first pose; it runs while the animator is enabled.</summary>
		public float playbackTime { get; private set; }

		public void Rebind()
		{
			playbackTime = 0;
		}

		void Update()
		{
			playbackTime += Time.deltaTime;
		}
	}

	public abstract class Collider2D : Behaviour
	{
		public abstract bool OverlapPoint(Vector2 point);
	}

	/// <summary>Its world radius scales with the object's scale.</summary>
	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		public override bool OverlapPoint(Vector2 point)
		{
			Vector3 s = transform.lossyScale;
			return Vector2.Distance(point, transform.position) <= radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		public override bool OverlapPoint(Vector2 point)
		{
			Vector3 s = transform.lossyScale, p = transform.position;
			return Math.Abs(point.x - p.x) <= size.x * Math.Abs(s.x) / 2 && Math.Abs(point.y - p.y) <= size.y * Math.Abs(s.y) / 2;
		}
	}

	public class Rigidbody2D : Component { }

	/// <summary>Looks among the enabled colliders of active objects in the scene.</summary>
	public static class Physics2D
	{
		public static Collider2D[] OverlapPointAll(Vector2 point)
		{
			return EngineHost.Live<Collider2D>().Where(c => c.enabled && c.OverlapPoint(point)).ToArray();
		}

		public static Collider2D OverlapPoint(Vector2 point)
		{
			return OverlapPointAll(point).FirstOrDefault();
		}
	}
}
