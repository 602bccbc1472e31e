/*
 * Builds each level's objects in code and wires the scripts' fields by hand. Register puts one
 * builder per level number into Engine.levels. Engine.Load calls that builder and only then sends
 * Awake and Start, so every field set here is in place before any script wakes. The private
 * helpers stack: Make creates and places an object, Prop adds a named material, and Item, Shutter
 * and Trigger build on them for pickable items, kinematic shutters and disabled scares.
 */
using System.Collections.Generic;
using UnityEngine;

// Builds the game's five levels out of its scripts, wired as their fields and look-ups demand,
// in place of the Unity scenes. Art and sound are blank placeholders with names.
public static class Levels {

	public static void Register() {
		// The position in this array is the level number that Engine.Load and
		// Application.LoadLevel take; the tests expect New to reach 1, Credits to reach 4 and the
		// death screen to be 2.
		Engine.levels = new System.Action[] { MainMenu, House, DeathScreen, Empty, Empty };
	}

	public static void MainMenu() {
		MainMenu menu = Make("MainMenu", Vector3.zero).AddComponent<MainMenu>();
		menu.menuSkin = new GUISkin();
		menu.menuNewSkin = new GUISkin();
		menu.menuCreditsSkin = new GUISkin();
		menu.menuQuitSkin = new GUISkin();
	}

	public static void DeathScreen() {
		Make("DeathMenu", Vector3.zero).AddComponent<DeathMenu>();
	}

	// The thank-you level (3) and the credits (4): nothing in the scripts belongs to them.
	public static void Empty() {
	}

	// Floors by height: basement below 0, ground 0 to 3, second 3 to 6, attic from 6. The player faces +z.
	public static void House() {
		// A radius of 0.4 makes the controller's box 0.8 by 2 by 0.8, height 2 being the default,
		// so standing at y 1 it spans y 0 to 2 and can meet the scare triggers at y 1.
		GameObject player = Make("Player", new Vector3(0, 1, 0));
		CharacterController controller = player.AddComponent<CharacterController>();
		controller.radius = 0.4f;
		player.AddComponent<CharacterMotor>();
		Crouch crouch = player.AddComponent<Crouch>();
		player.AddComponent<Inventory>();
		HighlightInteractiveObjects highlighter = player.AddComponent<HighlightInteractiveObjects>();
		player.AddComponent<PlayManager>();
		ItemManipulator manipulator = player.AddComponent<ItemManipulator>();

		// Local y 0.8 puts the camera at world y 1.8, the height of the item spawn points, so its
		// forward ray along +z meets items straight ahead.
		GameObject camera = Make("MainCamera", new Vector3(0, 0.8f, 0), player);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		// A child counts as live only while its parents are active too, so a held copy shows only
		// once both the arm and that copy are switched on.
		GameObject leftArm = Make("LeftArm", new Vector3(-0.3f, 0.5f, 0.4f), player);
		leftArm.SetActive(false);
		GameObject keyInHand = Prop("Key", new Vector3(0, 0.1f, 0.1f), "Brass", leftArm);
		keyInHand.SetActive(false);
		GameObject potatoInHand = Prop("Potato", new Vector3(0, 0.1f, 0.1f), "Potato", leftArm);
		potatoInHand.SetActive(false);
		GameObject rightArm = Make("RightArm", new Vector3(0.3f, 0.5f, 0.4f), player);
		crouch.mainCamera = camera;
		crouch.leftArmsTransform = leftArm.transform;
		crouch.rightArmsTransform = rightArm.transform;
		highlighter.leftArm = leftArm;
		manipulator.LeftArm = leftArm;

		GameObject candle = Prop("Candle", new Vector3(0, 0.1f, 0.1f), "Wax", rightArm);
		Candle candleScript = candle.AddComponent<Candle>();
		candle.AddComponent<CandleController>().candle = candle;
		Make("MOVE_CANDLE", new Vector3(0, 0, 0.2f), candle);
		Make("ROOT_CANDLE", Vector3.zero, candle);
		GameObject candleLight = Make("CandleLight", new Vector3(0, 0.3f, 0), candle);
		candleLight.AddComponent<Light>();
		candleLight.AddComponent<Candle_Flicker>().flameBoard = Prop("Flame", Vector3.zero, "Flame", candleLight);
		candleScript.candleLight = candleLight;

		GameObject fireplace = Make("FireplaceLight", new Vector3(-4, 0.5f, 8));
		fireplace.AddComponent<Light>();
		fireplace.AddComponent<Fire_Flicker>();

		string[] areas = { "Hall", "Kitchen", "Study" };
		for (int i = 0; i < areas.Length; i++) {
			// x = -2 + 4i gives spawn points at x -2, 2 and 6, all at y 1.8 and z 4.
			Make("ItemSpawn" + areas[i], new Vector3(-2 + 4 * i, 1.8f, 4)).tag = "ItemSpawn";
		}
		// The potato starts off the spawn points, yet the spawn test expects key and potato on two
		// different ones; inventoryItem links each scene item to its inactive copy under the left
		// arm.
		Reactor key = Item("Key", new Vector3(-2, 1.8f, 4), "Brass", new Vector3(0.4f, 0.4f, 0.4f));
		key.pickup = true;
		key.keyItem = true;
		key.inventoryItem = keyInHand;
		Reactor potato = Item("Potato", new Vector3(0, 1, -4), "Potato", new Vector3(0.4f, 0.4f, 0.4f));
		potato.pickup = true;
		potato.inventoryItem = potatoInHand;
		Make("SpawnItems", Vector3.zero).AddComponent<SpawnItems>();

		Reactor slidingDoor = Item("SlidingDoor", new Vector3(10, 1, 4), "Wood", new Vector3(1.2f, 2, 0.2f));
		slidingDoor.opener = true;
		slidingDoor.openPosition = new Vector3(11.2f, 1, 4);
		slidingDoor.audioEffect = Sound(slidingDoor.gameObject, "DoorSlide", 1);
		GameObject hinge = Make("Hinge", new Vector3(14, 0, 4));
		// The door's local (0, 1, 0) under the hinge puts it at world (14, 1, 4), so turning the
		// hinge swings the door about the hinge's point.
		Reactor hingedDoor = Item("HingedDoor", new Vector3(0, 1, 0), "Wood", new Vector3(1, 2, 1), hinge);
		hingedDoor.rotateOpener = true;
		hingedDoor.rotatorHinge = hinge;
		hingedDoor.openAngles = new Vector3(0, 90, 0);
		hingedDoor.sfx = new AudioClip { name = "DoorCreak" };

		Reactor padlock = Item("Padlock", new Vector3(18, 1.8f, 4), "Brass", new Vector3(0.3f, 0.3f, 0.3f));
		padlock.padlock = true;
		// The shutters sit 0.5 either side of the padlock and 0.3 behind it; being kinematic, the
		// engine's physics leaves them still until that flag is cleared.
		padlock.doorOne = Shutter("ShutterLeft", new Vector3(17.5f, 1.8f, 4.3f));
		padlock.doorTwo = Shutter("ShutterRight", new Vector3(18.5f, 1.8f, 4.3f));
		padlock.winLight = Make("WindowLight", new Vector3(18, 1.8f, 5)).AddComponent<Light>();
		padlock.winLight.intensity = 0.1f;

		SmokeMonsterBehavoir monster = Make("SmokeMonster", new Vector3(0, -20, 0)).AddComponent<SmokeMonsterBehavoir>();
		monster.gameObject.AddComponent<Animation>();
		monster.monsterScream = new AudioClip { name = "MonsterScream" };
		monster.monsterHowl = new AudioClip { name = "MonsterHowl" };
		manipulator.monster = monster;
		// Names and positions are paired by index, so both arrays must keep the same length;
		// heights -2, 1, 4 and 7 give one point in the basement, two on the ground floor, three on
		// the second and one in the attic.
		string[] spawns = { "LivingRoomSpawn", "DiningRoomSpawn", "BasementSpawn", "BedroomSpawn", "MasterSpawn", "NursrySpawn", "AtticSpawn" };
		Vector3[] spawnPositions = { new Vector3(0, 1, 12), new Vector3(-6, 1, 12), new Vector3(0, -2, 10), new Vector3(0, 4, 10),
			new Vector3(6, 4, 10), new Vector3(-6, 4, 10), new Vector3(0, 7, 10) };
		for (int i = 0; i < spawns.Length; i++) {
			Make(spawns[i], spawnPositions[i]).tag = "MonsterSpawn";
		}

		// The scares: each disabled on its own trigger, in a row at z = 20, until ScareManager arms one.
		AtticScare attic = Trigger<AtticScare>("AtticScare", -8);
		attic.closedAttic = Prop("ClosedAttic", new Vector3(-8, 3, 20), "Wood", null);
		attic.openAttic = Prop("OpenAttic", new Vector3(-8, 2.5f, 20), "Wood", null);
		attic.openAttic.SetActive(false);
		attic.crashingAudio = Sound(attic.gameObject, "AtticCrash", 2);

		BatScare bats = Trigger<BatScare>("BatScare", -4);
		// Moving this parent carries its three bats, set 0.3 apart along its local x, together
		// with its looping wing sound.
		bats.bats = Make("Bats", new Vector3(-4, 2.5f, 22));
		Sound(bats.bats, "BatWings", 1).loop = true;
		for (int i = 1; i <= 3; i++) {
			Prop("Bat" + i, new Vector3(0.3f * i, 0, 0), "Bat", bats.bats).AddComponent<Animation>();
		}
		bats.primer = Make("BatPrimer", new Vector3(-4, 0, 22));
		bats.pathNodes = new List<Vector3> { new Vector3(-4, 2.5f, 24), new Vector3(0, 2.5f, 26), new Vector3(4, 2.5f, 24) };

		SoundScare whisper = Trigger<SoundScare>("SoundScare", 0);
		whisper.queuedSound = Sound(whisper.gameObject, "Whisper", 3);

		RockingScare rocking = Trigger<RockingScare>("RockingScare", 4);
		rocking.rockingChair = Prop("RockingChair", new Vector3(4, 0, 22), "Wood", null);
		rocking.rockForwardAngles = new Vector3(10, 0, 0);
		rocking.rockBackAngles = new Vector3(-10, 0, 0);
		rocking.rockDuration = 5;
		rocking.rockSound = Sound(rocking.gameObject, "ChairCreak", 1);

		FurnaceScare furnace = Trigger<FurnaceScare>("FurnaceScare", 8);
		furnace.lightSystem = Make("FurnaceLight", new Vector3(8, 0.5f, 22)).AddComponent<Light>();
		furnace.lightSystem.enabled = false;
		furnace.particle1 = Make("FurnaceFlames", new Vector3(8, 0.5f, 22)).AddComponent<ParticleSystem>();
		furnace.particle2 = Make("FurnaceSmoke", new Vector3(8, 1, 22)).AddComponent<ParticleSystem>();
		furnace.furnaceAudio = Sound(furnace.gameObject, "FurnaceRoar", 4);

		ScareManager scareManager = Make("ScareManager", Vector3.zero).AddComponent<ScareManager>();
		scareManager.scares = new List<Scare> { attic, bats, whisper, rocking, furnace };
	}

	/// <summary>
	/// The parent is set before localPosition, so the position is relative to that parent, or a
	/// world position for a root.
	/// </summary>
	static GameObject Make(string name, Vector3 localPosition, GameObject parent = null) {
		GameObject made = new GameObject(name);
		made.transform.parent = parent == null ? null : parent.transform;
		made.transform.localPosition = localPosition;
		return made;
	}

	static GameObject Prop(string name, Vector3 localPosition, string material, GameObject parent) {
		GameObject prop = Make(name, localPosition, parent);
		prop.AddComponent<Renderer>().material = new Material { name = material };
		return prop;
	}

	static Reactor Item(string name, Vector3 localPosition, string material, Vector3 size, GameObject parent = null) {
		GameObject item = Prop(name, localPosition, material, parent);
		item.tag = Tags.item;
		item.AddComponent<Collider>().size = size;
		item.AddComponent<ItemHighlighter>().highlight = new Material { name = "Highlight" };
		return item.AddComponent<Reactor>();
	}

	static Rigidbody Shutter(string name, Vector3 position) {
		Rigidbody shutter = Prop(name, position, "Wood", null).AddComponent<Rigidbody>();
		shutter.isKinematic = true;
		return shutter;
	}

	/// <summary>
	/// The clip's length in seconds is how long isPlaying stays true after Play, unless loop is
	/// set.
	/// </summary>
	static AudioSource Sound(GameObject holder, string clip, float length) {
		AudioSource source = holder.AddComponent<AudioSource>();
		source.clip = new AudioClip { name = clip, length = length };
		return source;
	}

	/// <summary>
	/// Each trigger is a 2-unit box at y 1 and z 20. With x values 4 apart the boxes leave 2-unit
	/// gaps, so the player overlaps at most one at a time. The scare starts disabled, but the
	/// engine still sends it OnTriggerEnter and OnTriggerStay.
	/// </summary>
	static T Trigger<T>(string name, float x) where T : Scare, new() {
		GameObject trigger = Make(name, new Vector3(x, 1, 20));
		Collider collider = trigger.AddComponent<Collider>();
		collider.size = new Vector3(2, 2, 2);
		collider.isTrigger = true;
		T scare = trigger.AddComponent<T>();
		scare.enabled = false;
		return scare;
	}
}
