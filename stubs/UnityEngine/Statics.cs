// Stand-in for the Unity engine: time, input, physics queries, logging, levels, screen and GUI.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { Return, KeypadEnter }

	// Set by the host each frame: what is held, and what was pressed in this frame.
	public static class Input {
		internal static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();

		public static bool GetMouseButtonDown(int button) { return down.Contains("mouse" + button); }
		public static bool GetKey(string name) { return held.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString()); }
		public static bool GetButtonDown(string buttonName) { return down.Contains(buttonName); }

		public static float GetAxis(string axisName) {
			return held.Contains(axisName) ? 1 : held.Contains("-" + axisName) ? -1 : 0;
		}
	}

	public static class Physics {
		// The nearest collider of an active object that the ray meets within the distance,
		// passing over a collider that the ray starts inside.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) {
			hitInfo = new RaycastHit();
			float nearest = distance;
			foreach (Collider collider in Engine.Colliders()) {
				float enter = 0, exit = distance;
				Vector3 min = collider.Min(), max = collider.Max();
				float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
				float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
				bool inside = true;
				for (int i = 0; i < 3 && enter <= exit; i++) {
					inside &= o[i] > lo[i] && o[i] < hi[i];
					if (Math.Abs(d[i]) < 1e-9f) {
						if (o[i] < lo[i] || o[i] > hi[i]) enter = float.MaxValue;
						continue;
					}
					float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (!inside && enter <= exit && enter <= nearest) {
					nearest = enter;
					hitInfo.collider = collider;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color) {
		}
	}

	public static class Application {
		// The level loads at the end of the frame.
		public static void LoadLevel(int index) {
			Engine.pendingLevel = index;
		}

		public static void Quit() {
			Engine.quitting = true;
		}
	}

	public static class Screen {
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
		public static bool lockCursor { get; set; }
	}

	public class GUISkin {
	}

	public static class GUI {
		public static GUISkin skin { get; set; }
	}

	public static class GUILayout {
		public static void BeginArea(Rect screenRect) {
		}

		public static void EndArea() {
		}

		// True in the frame where the host pressed the button of that label.
		public static bool Button(string text) {
			Engine.labels.Add(text);
			return Input.down.Contains(text);
		}
	}
}
