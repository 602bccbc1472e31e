// Stand-in for the Unity engine: the player loop that Unity runs, driven by the host (the start in
// example/, or a test). It loads levels from the host's builders and runs frames of a fixed step.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {

	public static class Engine {
		public const float step = 0.02f;
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static Action[] levels;
		public static int level;
		public static bool quitting;
		public static readonly List<string> labels = new List<string>();
		internal static int pendingLevel = -1;
		static readonly List<Tuple<float, MonoBehaviour, string>> invokes = new List<Tuple<float, MonoBehaviour, string>>();
		static HashSet<Collider> overlaps = new HashSet<Collider>();

		// Builds level n with the host's builder, then wakes every behaviour and starts the live ones.
		public static void Load(int n) {
			objects.Clear();
			invokes.Clear();
			overlaps.Clear();
			labels.Clear();
			level = n;
			Console.WriteLine("level " + n);
			levels[n]();
			foreach (MonoBehaviour behaviour in Behaviours()) Send(behaviour, "Awake");
			StartLive();
		}

		// Runs the frames of that many seconds (one at least) with those inputs held, each down in the first.
		public static void Run(float seconds, params string[] held) {
			int frames = Math.Max(1, (int)Math.Round(seconds / step));
			for (int i = 0; i < frames && !quitting; i++) {
				Input.held = new HashSet<string>(held);
				Input.down = i == 0 ? Input.held : new HashSet<string>();
				Frame();
			}
		}

		static void Frame() {
			Time.deltaTime = step;
			Time.time += step;
			StartLive();
			Physics();
			foreach (MonoBehaviour behaviour in Behaviours()) {
				if (Live(behaviour)) Send(behaviour, "Update");
			}
			foreach (var call in invokes.Where(c => c.Item1 <= Time.time).ToList()) {
				invokes.Remove(call);
				Send(call.Item2, call.Item3);
			}
			labels.Clear();
			foreach (MonoBehaviour behaviour in Behaviours()) {
				// OnGUI runs once a frame here; Unity calls it at least twice a frame, for layout
				// and repaint.
				if (Live(behaviour)) Send(behaviour, "OnGUI");
			}
			if (pendingLevel >= 0) {
				int next = pendingLevel;
				pendingLevel = -1;
				Load(next);
			}
		}

		internal static void Invoke(MonoBehaviour target, string method, float delay) {
			invokes.Add(Tuple.Create(Time.time + delay, target, method));
		}

		internal static IEnumerable<Collider> Colliders() {
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Collider>());
		}

		static List<MonoBehaviour> Behaviours() {
			return objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
		}

		static bool Live(MonoBehaviour behaviour) {
			return behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		static void StartLive() {
			foreach (MonoBehaviour behaviour in Behaviours()) {
				if (!behaviour.started && Live(behaviour)) {
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			}
		}

		// Bodies move by their velocity; a trigger that overlaps a CharacterController gets
		// OnTriggerEnter in the first frame of the overlap and OnTriggerStay in each later one,
		// sent to disabled behaviours too, as Unity sends them.
		static void Physics() {
			foreach (GameObject o in objects.Where(o => o.activeInHierarchy)) {
				Rigidbody body = o.GetComponent<Rigidbody>();
				if (body != null && !body.isKinematic) o.transform.position += body.velocity * step;
			}
			List<Collider> colliders = Colliders().ToList();
			HashSet<Collider> now = new HashSet<Collider>();
			// Only CharacterControllers set triggers off here, and OnTriggerExit is never sent,
			// unlike Unity, which sends it when an overlap ends.
			foreach (Collider trigger in colliders.Where(c => c.isTrigger && !(c is CharacterController))) {
				foreach (CharacterController controller in colliders.OfType<CharacterController>()) {
					if (!Overlap(trigger, controller)) continue;
					string message = overlaps.Contains(trigger) ? "OnTriggerStay" : "OnTriggerEnter";
					now.Add(trigger);
					foreach (MonoBehaviour behaviour in trigger.gameObject.GetComponents<MonoBehaviour>()) {
						Send(behaviour, message, controller);
					}
				}
			}
			overlaps = now;
		}

		static bool Overlap(Collider a, Collider b) {
			Vector3 aMin = a.Min(), aMax = a.Max(), bMin = b.Min(), bMax = b.Max();
			return aMin.x < bMax.x && bMin.x < aMax.x && aMin.y < bMax.y && bMin.y < aMax.y && aMin.z < bMax.z && bMin.z < aMax.z;
		}

		// Messages are found by name on the script's type, private ones too, as Unity does.
		static void Send(MonoBehaviour target, string message, params object[] args) {
			MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return;
			try {
				method.Invoke(target, method.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}
}
