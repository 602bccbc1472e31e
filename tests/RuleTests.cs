/*
 * Exercises level 1 through Game and Engine: each test loads the level, acts through clicks,
 * pickups or player moves and timed Engine runs, then checks scene state or how often a log
 * message was written. Every test begins with Game.Load(1) before touching any object.
 */
using UnityEngine;
using Xunit;

// The rules and branches that play rests on.
public class RuleTests {

	[Fact]
	public void ThePadlockDoesNothingWithoutTheKeyInHand() {
		Game.Load(1);
		GameObject padlock = GameObject.Find("Padlock");
		Game.Click(padlock);
		// The potato click comes between the two padlock clicks, so the second padlock click
		// happens after another item was clicked.
		Game.Click(GameObject.Find("Potato"));
		Game.Click(padlock);
		// Time passes before the asserts, so an effect that shows up later would still be caught.
		Engine.Run(3.1f);
		Assert.True(padlock.GetComponent<Renderer>().enabled);
		Assert.True(GameObject.Find("ShutterLeft").GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(1, Engine.level);
	}

	[Fact]
	public void ClickingAnItemWithoutAReactorChangesNothing() {
		Game.Load(1);
		// The vase is built by hand with a tag, renderer, collider and highlighter, but with no
		// reactor.
		GameObject vase = new GameObject("Vase");
		vase.tag = Tags.item;
		vase.transform.position = new Vector3(0, 1.8f, 3);
		vase.AddComponent<Renderer>().material = new Material { name = "Clay" };
		vase.AddComponent<Collider>();
		vase.AddComponent<ItemHighlighter>();
		Game.Click(vase);
		Assert.Equal(1, Game.Count("No reactor associated with this object."));
		Assert.True(vase.activeSelf);
		Assert.Null(Game.Player.GetComponent<Inventory>().carryingLeft);
	}

	[Fact]
	public void TheMonsterJumpsToThePlayersFloorOnlyOnceSpawned() {
		Game.Load(1);
		Transform monster = GameObject.Find("SmokeMonster").transform;
		Game.Player.transform.position = new Vector3(0, 4, -20);
		// While the player is at height 4, the monster stays at its unspawned spot (0, -20, 0)
		// even after 200 seconds.
		Engine.Run(200);
		Assert.True(monster.position == new Vector3(0, -20, 0));
		Game.Player.transform.position = new Vector3(0, 1, -20);
		Engine.Run(41);
		Assert.True(Vector3.Distance(monster.position, new Vector3(0, 1, 12)) < 1.1f);
		Game.Player.transform.position = new Vector3(0, 4, -20);
		Engine.Run(0);
		// Positions are compared exactly: player height 4 gives monster height 4, and later player
		// height -1 gives monster height -2.
		Assert.True(monster.position == new Vector3(0, 4, 10));
		Engine.Run(5.1f);
		Game.Player.transform.position = new Vector3(0, -1, -20);
		Engine.Run(0);
		Assert.True(monster.position == new Vector3(0, -2, 10));
	}

	[Fact]
	public void OnlyTheFirstKeyPickedUpSpawnsTheMonster() {
		Game.Load(1);
		ItemManipulator manipulator = Game.Player.GetComponent<ItemManipulator>();
		Engine.Run(0, "mouse0");
		manipulator.TryPickup(GameObject.Find("Potato").GetComponent<Collider>());
		Assert.Equal(0, Game.Count("Monster spawned."));
		Collider key = GameObject.Find("Key").GetComponent<Collider>();
		manipulator.TryPickup(key);
		// The key is picked up twice, but the spawn message must still appear only once, and the
		// potato pickup before it must add none.
		manipulator.TryPickup(key);
		Assert.Equal(1, Game.Count("Monster spawned."));
	}
}
