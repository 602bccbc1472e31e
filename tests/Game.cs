using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads a level as the start does, and moves the player as one drags it in the editor.
static class Game {
	public static StringWriter output;

	public static void Load(int level) {
		Levels.Register();
		// A Quit in an earlier test leaves this set, and Run does no frames while it is.
		Engine.quitting = false;
		output = new StringWriter();
		// The tests count printed lines, such as "sound DoorSlide", from this writer.
		Console.SetOut(output);
		Engine.Load(level);
	}

	public static GameObject Player { get { return GameObject.Find("Player"); } }

	public static T Get<T>(string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	// Stands the player two units in front of the object, the camera at its height, and looks for a frame.
	public static void Look(GameObject target) {
		Player.transform.position = target.transform.position + new Vector3(0, -0.8f, -2);
		Engine.Run(0);
	}

	public static void Click(GameObject target) {
		Look(target);
		Engine.Run(0, "mouse0");
	}

	// Stands the player three units before a trigger and walks into it.
	public static void WalkInto(string trigger) {
		Player.transform.position = GameObject.Find(trigger).transform.position + new Vector3(0, 0, -3);
		// Walking covers about 2 units a second, so 1.5 s carries the player 3 units into the box.
		Engine.Run(1.5f, "Vertical");
	}

	public static int Count(string line) {
		return Array.FindAll(output.ToString().Split('\n'), printed => printed == line).Length;
	}
}
