using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The start: does the Unity player's part. It loads level 0 and runs the frames, taking one command a line:
//   S NAME+NAME...   run S seconds of frames with those held (mouse0, left shift, Return, Crouch, Vertical, -Vertical, New)
//   put NAME x y z   set the world position of the active object of that name
//   show             print the level, the cursor, the GUI buttons and every active object
public static class Program {

	public static void Main() {
		Levels.Register();
		Engine.Load(0);
		string line;
		while (!Engine.quitting && (line = Console.ReadLine()) != null) {
			string[] words = line.Trim().Split(' ');
			float seconds;
			if (words[0] == "show") {
				Show();
			}
			else if (words[0] == "put" && words.Length == 5) {
				GameObject target = GameObject.Find(words[1]);
				if (target == null) Console.WriteLine("no active object " + words[1]);
				else target.transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
			}
			else if (float.TryParse(words[0], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
				string held = line.Trim().Substring(words[0].Length).Trim();
				Engine.Run(seconds, held.Length == 0 ? new string[0] : held.Split('+'));
			}
			else {
				Console.WriteLine("commands: S NAME+NAME..., put NAME x y z, show");
			}
			Console.Out.Flush();
		}
	}

	static float Number(string word) {
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static string F(float value) {
		return value.ToString("F2", CultureInfo.InvariantCulture);
	}

	static void Show() {
		Console.WriteLine("level " + Engine.level + ", cursor " + (Screen.lockCursor ? "locked" : "free"));
		if (Engine.labels.Count > 0) Console.WriteLine("gui: " + string.Join(" ", Engine.labels));
		foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy)) {
			Vector3 p = o.transform.position;
			Quaternion r = o.transform.localRotation;
			string line = o.name + " (" + F(p.x) + ", " + F(p.y) + ", " + F(p.z) + ")";
			if (r != Quaternion.identity) line += " rotation (" + F(r.x) + ", " + F(r.y) + ", " + F(r.z) + ", " + F(r.w) + ")";
			foreach (Component c in o.GetComponents<Component>().Where(c => !(c is Transform))) {
				line += " " + State(c);
			}
			Console.WriteLine(line);
		}
	}

	static string State(Component c) {
		string name = c.GetType().Name;
		Behaviour behaviour = c as Behaviour;
		if (behaviour != null && !behaviour.enabled) return name + "[off]";
		if (c is Light) return name + "[" + F(((Light)c).intensity) + "]";
		if (c is Renderer) return name + "[" + (((Renderer)c).enabled ? ((Renderer)c).material.name : "hidden") + "]";
		if (c is AudioSource) return ((AudioSource)c).isPlaying ? name + "[playing]" : name;
		if (c is ParticleSystem) return ((ParticleSystem)c).isPlaying ? name + "[playing]" : name;
		if (c is Animation) return ((Animation)c).lastPlayed != null ? name + "[" + ((Animation)c).lastPlayed + "]" : name;
		if (c is CharacterController) return name + "[" + F(((CharacterController)c).height) + "]";
		if (c is Collider) return ((Collider)c).isTrigger ? name + "[trigger]" : name;
		if (c is Rigidbody) return ((Rigidbody)c).isKinematic ? name + "[kinematic]" : name;
		return name;
	}
}
