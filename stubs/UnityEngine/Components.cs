// Stand-in for UnityEngine's built-in components and assets: what the player would see or hear is kept
// where a test can read it (clips played, the animation faded to, particles alive). No physics, sound
// or rendering is simulated.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip (string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public readonly List<AudioClip> played = new List<AudioClip> ();
		public bool isPlaying { get; private set; }

		public void PlayOneShot (AudioClip clip) { played.Add (clip); isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class AudioListener : Behaviour { }

	public class Animation : Behaviour
	{
		/// <summary>The clip last faded to.</summary>
		public string playing;

		public void CrossFade (string animation, float fadeLength = 0.3f) { playing = animation; }
	}

	public class Camera : Behaviour
	{
		/// <summary>The enabled camera tagged "MainCamera".</summary>
		public static Camera main { get { return Object.FindObjectsOfType (typeof (Camera)).Cast<Camera> ().FirstOrDefault (c => c.enabled && c.tag == "MainCamera"); } }
	}

	public class ParticleSystem : Component
	{
		/// <summary>How long, in game time, the particles live after Play.</summary>
		public float lifetime = 1;
		public bool enableEmission = true;
		float aliveUntil = -1;

		ParticleSystem[] Systems (bool withChildren) { return withChildren ? GetComponentsInChildren<ParticleSystem> () : new[] { this }; }

		public void Play (bool withChildren = true)
		{
			foreach (ParticleSystem ps in Systems (withChildren))
				ps.aliveUntil = Time.time + ps.lifetime;
		}

		public bool IsAlive (bool withChildren = true) { return Systems (withChildren).Any (ps => Time.time < ps.aliveUntil); }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public void AddForce (Vector3 force) { velocity += force; }
	}

	public class Collider : Component { }

	public class Collision
	{
		public Collider collider;

		public Collision (Collider collider) { this.collider = collider; }
	}

	public class Renderer : Component { }

	public class Material : Object { }

	public class Shader : Object { }
}
