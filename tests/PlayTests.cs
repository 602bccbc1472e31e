/*
 * Each test loads a level through Game.Load, drives frames with Engine.Run and named inputs, and
 * then checks object state, Engine.level or how many times a sound line was printed. Engine.Run(0)
 * still runs one frame, and an input counts as pressed only in the first frame of its Run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One test for each thing the game does, through the levels as the start builds them.
public class PlayTests {

	[Fact]
	public void MainMenuOpensTheHouseOrTheCreditsOrQuitsWithTheCursorFree() {
		Game.Load(0);
		// The cursor is locked by hand first, so the check shows the menu freeing it within one
		// frame.
		Screen.lockCursor = true;
		Engine.Run(0);
		Assert.False(Screen.lockCursor);
		Assert.Equal(new[] { "New", "Credits", "Quit" }, Engine.labels);
		// A press reaches GUILayout.Button through Input.down by its label. The level switch waits
		// for the end of that frame, so the level is already 4 when Run returns. Each press leaves
		// the menu, hence a fresh load before the next one.
		Engine.Run(0, "Credits");
		Assert.Equal(4, Engine.level);
		Game.Load(0);
		Engine.Run(0, "New");
		Assert.Equal(1, Engine.level);
		Game.Load(0);
		Engine.Run(0, "Quit");
		Assert.True(Engine.quitting);
	}

	[Fact]
	public void DeathScreenReturnsToTheMenuOnAClickOrEnter() {
		foreach (string press in new[] { "mouse0", "Return", "KeypadEnter" }) {
			Game.Load(2);
			Engine.Run(1);
			Assert.Equal(2, Engine.level);
			Engine.Run(0, press);
			Assert.Equal(0, Engine.level);
		}
	}

	[Fact]
	public void EnteringTheHouseLocksTheCursor() {
		Game.Load(0);
		Engine.Run(0, "New");
		Assert.True(Screen.lockCursor);
	}

	[Fact]
	public void PlayerWalksAndCrouchesLowerAndSlower() {
		Game.Load(1);
		Transform player = Game.Player.transform, camera = GameObject.Find("MainCamera").transform, arm = GameObject.Find("RightArm").transform;
		CharacterController controller = Game.Player.GetComponent<CharacterController>();
		// One second of Vertical moves the player from z 0 to about 2, so walking covers about 2
		// units a second; crouched, the next second adds only about 1.
		Engine.Run(1, "Vertical");
		Assert.InRange(player.position.z, 1.9f, 2.1f);
		Engine.Run(0, "Crouch");
		Engine.Run(1, "Vertical");
		Assert.InRange(player.position.z, 2.9f, 3.1f);
		Assert.Equal(0.4f, camera.localPosition.y, 3);
		Assert.Equal(0.25f, arm.localPosition.y, 3);
		Assert.Equal(1.6f, controller.height, 3);
		Engine.Run(0, "Crouch");
		Engine.Run(1);
		Assert.Equal(0.8f, camera.localPosition.y, 3);
		Assert.Equal(0.5f, arm.localPosition.y, 3);
		Assert.Equal(2f, controller.height, 3);
	}

	[Fact]
	public void RightClickBlowsTheCandleOutAndLightsItAndItBurnsDown() {
		Game.Load(1);
		GameObject light = GameObject.Find("CandleLight");
		Candle candle = Game.Get<Candle>("Candle");
		Transform wick = candle.transform.Find("MOVE_CANDLE");
		Engine.Run(0, "mouse1");
		Assert.False(light.activeSelf);
		Engine.Run(0, "mouse1");
		Assert.True(light.activeSelf);
		// After five seconds of burning, MOVE_CANDLE has moved back from 0.2. Once the duration is
		// cut to 4, less than the time already burned, relighting leaves the light off.
		Engine.Run(5);
		Assert.True(wick.localPosition.z < 0.2f);
		candle.duration = 4;
		Engine.Run(0);
		Engine.Run(0, "mouse1");
		Engine.Run(0, "mouse1");
		Assert.False(light.activeSelf);
	}

	[Fact]
	public void CandleAndFireLightsFlicker() {
		Game.Load(1);
		Light candle = Game.Get<Light>("CandleLight"), fire = Game.Get<Light>("FireplaceLight");
		Transform flame = GameObject.Find("Flame").transform;
		bool candleFlickered = false, fireFlickered = false, flameFlipped = false;
		// 300 frames make six seconds; each flag only needs to flip once, against a light's
		// default intensity of 1.
		for (int frame = 0; frame < 300; frame++) {
			Engine.Run(0);
			candleFlickered |= candle.intensity != 1;
			fireFlickered |= fire.intensity != 1;
			flameFlipped |= flame.localScale.x < 0;
		}
		Assert.True(candleFlickered && fireFlickered && flameFlipped);
	}

	[Fact]
	public void LookingAtAnItemHighlightsItAndLookingAwayRestoresIt() {
		Game.Load(1);
		GameObject key = GameObject.Find("Key");
		// Look stands the camera two units in front of the key at its height for one frame; back
		// at the start point the ray misses the key, and the next frame restores Brass.
		Game.Look(key);
		Assert.Equal("Highlight", key.GetComponent<Renderer>().material.name);
		Game.Player.transform.position = new Vector3(0, 1, 0);
		Engine.Run(0);
		Assert.Equal("Brass", key.GetComponent<Renderer>().material.name);
	}

	[Fact]
	public void ClickingAnItemPicksItUpAndASecondPickupDropsTheFirstWhereThePlayerStands() {
		Game.Load(1);
		GameObject key = GameObject.Find("Key"), potato = GameObject.Find("Potato");
		Inventory inventory = Game.Player.GetComponent<Inventory>();
		// Click is a Look frame followed by a mouse0 frame. The second pickup hides the potato,
		// swaps the held copy and drops the key at exactly the player's position.
		Game.Click(key);
		Assert.False(key.activeSelf);
		GameObject keyInHand = inventory.carryingLeft;
		Assert.True(keyInHand.activeInHierarchy);
		Assert.Equal("Key", keyInHand.name);
		Game.Click(potato);
		Assert.False(potato.activeSelf);
		Assert.False(keyInHand.activeSelf);
		Assert.True(inventory.carryingLeft.activeInHierarchy);
		Assert.True(key.activeSelf);
		Assert.True(key.transform.position == Game.Player.transform.position);
	}

	[Fact]
	public void ClickingADoorOpensItAndClickingAgainClosesItWithItsSound() {
		Game.Load(1);
		GameObject sliding = GameObject.Find("SlidingDoor"), hinged = GameObject.Find("HingedDoor");
		Transform hinge = GameObject.Find("Hinge").transform;
		Game.Click(sliding);
		Engine.Run(12);
		Assert.True(Vector3.Distance(sliding.transform.position, new Vector3(11.2f, 1, 4)) < 0.01f);
		Game.Click(sliding);
		Engine.Run(12);
		Assert.True(Vector3.Distance(sliding.transform.position, new Vector3(10, 1, 4)) < 0.01f);
		Assert.Equal(2, Game.Count("sound DoorSlide"));
		Collider hingedCollider = hinged.GetComponent<Collider>();
		Game.Click(hinged);
		// The hinged door's collider is a trigger while it swings and is solid again once it rests
		// at 90 degrees.
		Assert.True(hingedCollider.isTrigger);
		Engine.Run(8);
		Assert.True(hinge.localRotation == Quaternion.Euler(0, 90, 0));
		Assert.False(hingedCollider.isTrigger);
		Game.Click(hinged);
		Engine.Run(8);
		Assert.True(hinge.localRotation == Quaternion.identity);
		Assert.Equal(2, Game.Count("sound DoorCreak"));
	}

	[Fact]
	public void ThePadlockOpensWithTheKeyAndTheGameEnds() {
		Game.Load(1);
		GameObject padlock = GameObject.Find("Padlock");
		Transform shutter = GameObject.Find("ShutterLeft").transform;
		Game.Click(GameObject.Find("Key"));
		Game.Click(padlock);
		Assert.False(padlock.GetComponent<Renderer>().enabled);
		Assert.Equal(10f, Game.Get<Light>("WindowLight").intensity);
		// One second after unlocking, the left shutter has dropped from z 4.3 to below 4 while the
		// house is still loaded; 2.1 seconds more reach level 3.
		Engine.Run(1);
		Assert.True(shutter.position.z < 4);
		Assert.Equal(1, Engine.level);
		Engine.Run(2.1f);
		Assert.Equal(3, Engine.level);
	}

	[Fact]
	public void KeyAndPotatoStartAtTwoDifferentItemSpawnPoints() {
		Game.Load(1);
		Vector3[] spawns = GameObject.FindGameObjectsWithTag("ItemSpawn").Select(s => s.transform.position).ToArray();
		Vector3 key = GameObject.Find("Key").transform.position, potato = GameObject.Find("Potato").transform.position;
		Assert.Contains(spawns, s => s == key);
		Assert.Contains(spawns, s => s == potato);
		Assert.True(key != potato);
	}

	[Fact]
	public void TheSmokeMonsterAppearsAfterItsTimerAndWalksAtThePlayerToKill() {
		Game.Load(1);
		Transform monster = GameObject.Find("SmokeMonster").transform;
		// 239 seconds are 11950 frames, just short of the monster's timer. The monster then stands
		// on the first spawn point, (0, 1, 12), and within 20 more seconds it howls and sends the
		// game to the death screen.
		Engine.Run(239);
		Assert.Equal(0, Game.Count("sound MonsterScream"));
		// Time adds up in floats across tests, so the frame that passes 240 s is found, not counted.
		for (int frame = 0; frame < 100 && Game.Count("sound MonsterScream") == 0; frame++) Engine.Run(0);
		Assert.Equal(1, Game.Count("sound MonsterScream"));
		Assert.True(Vector3.Distance(monster.position, new Vector3(0, 1, 12)) < 0.1f);
		Engine.Run(20);
		Assert.True(Game.Count("sound MonsterHowl") > 0);
		Assert.Equal(2, Engine.level);
	}

	[Fact]
	public void TryPickupTakesTheClickedItemAndTheFirstKeySpawnsTheMonster() {
		Game.Load(1);
		ItemManipulator manipulator = Game.Player.GetComponent<ItemManipulator>();
		Inventory inventory = Game.Player.GetComponent<Inventory>();
		GameObject key = GameObject.Find("Key");
		Engine.Run(0);
		// Called after a frame without a click, TryPickup leaves the key. After Run(0, "mouse0"),
		// Input.down still holds mouse0 until the next Run, so the same call takes the key, and
		// that first key brings the monster out at once.
		manipulator.TryPickup(key.GetComponent<Collider>());
		Assert.True(key.activeSelf);
		Engine.Run(0, "mouse0");
		manipulator.TryPickup(key.GetComponent<Collider>());
		Assert.False(key.activeSelf);
		Assert.Equal("Key", inventory.carryingLeft.name);
		Assert.Equal(1, Game.Count("sound MonsterScream"));
		Assert.True(GameObject.Find("SmokeMonster").transform.position == new Vector3(0, 1, 12));
	}
}
