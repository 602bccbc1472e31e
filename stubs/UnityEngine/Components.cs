// Stand-in for the Unity engine: the built-in components the scripts use, in plain form
// (no rendering, no sound output: a sound that starts prints "sound CLIPNAME").
using System;

namespace UnityEngine {

	public class Camera : Behaviour {
		public static Camera main {
			get {
				GameObject holder = Array.Find(GameObject.FindGameObjectsWithTag("MainCamera"), o => o.GetComponent<Camera>() != null);
				return holder == null ? null : holder.GetComponent<Camera>();
			}
		}

		// The ray starts at the camera and runs along its forward, wherever the viewport point is.
		public Ray ViewportPointToRay(Vector3 position) {
			return new Ray(transform.position, transform.forward);
		}
	}

	public class Light : Behaviour {
		public float intensity = 1f;
	}

	public class Material {
		public string name;
	}

	public class Renderer : Component {
		public Material material;
		public bool enabled = true;
	}

	// An axis-aligned box around its object: center is an offset from the object's position.
	public class Collider : Component {
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal virtual Vector3 HalfSize() {
			return size * 0.5f;
		}

		internal Vector3 Min() { return transform.position + center - HalfSize(); }
		internal Vector3 Max() { return transform.position + center + HalfSize(); }
	}

	public class CharacterController : Collider {
		public float height = 2f;
		public float radius = 0.5f;

		internal override Vector3 HalfSize() {
			return new Vector3(radius, height / 2, radius);
		}

		// Plain: no collisions, no gravity.
		public void Move(Vector3 motion) {
			transform.position += motion;
		}
	}

	// No gravity and no collisions: a body of unit mass that is not kinematic moves by the forces added to it.
	public class Rigidbody : Component {
		public bool isKinematic;
		internal Vector3 velocity;

		public void AddForce(Vector3 force) {
			velocity += force * Engine.step;
		}
	}

	public class AudioClip {
		public string name;
		public float length = 1f;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		bool playing;
		float startTime;

		public bool isPlaying {
			get { return playing && (loop || Time.time - startTime < clip.length); }
		}

		public void Play() {
			playing = true;
			startTime = Time.time;
			Console.WriteLine("sound " + clip.name);
		}

		public void Stop() {
			playing = false;
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f) {
			Console.WriteLine("sound " + clip.name);
		}
	}

	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Animation : Behaviour {
		public string lastPlayed { get; private set; }

		public bool Play(string animation) {
			lastPlayed = animation;
			return true;
		}
	}
}
