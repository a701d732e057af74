// Stand-in for the Unity engine's built-in components (UnityEngine.dll, UnityEngine.UI.dll): physics on the
// floor plane y = 0, navigation, animation, audio, particles and the UI text. Nothing is drawn or heard:
// each keeps the state the scripts set and read.
using System;

namespace UnityEngine
{
	public sealed class Collision
	{
	}

	public class Collider : Behaviour
	{
	}

	// Falls under gravity while awake and onto the floor plane y = 0 (the scene's floor collider), where it
	// rests and OnCollisionEnter is sent.
	public sealed class Rigidbody : Component
	{
		public bool useGravity = true;
		bool sleeping, grounded;
		Vector3 velocity;

		public void Sleep()
		{
			sleeping = true;
			velocity = Vector3.zero;
		}

		public void WakeUp()
		{
			sleeping = false;
		}

		internal override void FixedStep()
		{
			if (sleeping || !useGravity) return;
			Collider col = GetComponent<Collider>();
			bool floor = col != null && col.enabled;
			Vector3 p = transform.position;
			if (p.y > 0 || !floor)
			{
				velocity.y -= 9.81f * Time.deltaTime;
				p = p + velocity * Time.deltaTime;
			}
			bool landed = floor && p.y <= 0;
			if (landed)
			{
				p.y = 0;
				velocity = Vector3.zero;
			}
			transform.position = p;
			if (landed && !grounded) gameObject.SendMessage("OnCollisionEnter", new Collision());
			grounded = landed;
		}
	}

	// Walks in a straight line to its destination at its speed, keeping its height on the floor.
	public sealed class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3? destination;

		public bool SetDestination(Vector3 target)
		{
			target.y = transform.position.y;
			destination = target;
			return true;
		}

		internal override void FixedStep()
		{
			if (!enabled || destination == null) return;
			Vector3 d = destination.Value - transform.position;
			float move = speed * Time.deltaTime;
			transform.position = d.magnitude <= move ? destination.Value : transform.position + d / d.magnitude * move;
		}
	}

	public struct AnimatorStateInfo
	{
		readonly string state;

		internal AnimatorStateInfo(string state)
		{
			this.state = state;
		}

		public bool IsName(string name)
		{
			return name == state;
		}
	}

	// Holds the state last played; a cross-fade enters its state at once.
	public sealed class Animator : Behaviour
	{
		internal string state = "";

		public void Play(string stateName)
		{
			state = stateName;
		}

		public void Play(string stateName, int layer, float normalizedTime)
		{
			state = stateName;
		}

		public void CrossFade(string stateName, float transitionDuration)
		{
			state = stateName;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo(state);
		}
	}

	public sealed class Animation : Behaviour
	{
		internal string playing;

		public void Play(string animation)
		{
			playing = animation;
		}

		public void Stop()
		{
			playing = null;
		}
	}

	public sealed class AudioClip : Object
	{
		public float length { get; internal set; }

		// A blank clip of the given length.
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	// Plays for the clip's length at its pitch, or until stopped when it loops.
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1, volume = 1;
		public bool loop;
		bool playing;
		float started;

		public bool isPlaying { get { return playing && clip != null && (loop || Time.time - started < clip.length / Math.Abs(pitch)); } }

		public void Play()
		{
			playing = true;
			started = Time.time;
		}

		public void Stop()
		{
			playing = false;
		}

		// As Unity does: a temporary "One shot audio" object plays the clip and is destroyed after it.
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			GameObject go = new GameObject("One shot audio");
			go.transform.position = position;
			AudioSource source = go.AddComponent<AudioSource>();
			source.clip = clip;
			source.volume = volume;
			source.Play();
			Object.Destroy(go, clip.length);
		}
	}

	// Plays for its duration from the moment it comes into the scene.
	public sealed class ParticleSystem : Component
	{
		public float duration = 1;
		float started;

		public bool isPlaying { get { return Time.time - started < duration; } }

		internal override void Awake()
		{
			started = Time.time;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}
}
