/*
 * Checks each Scare subclass in level 1. Arm loads the level, takes the named scare and enables
 * it. WalkInto then triggers the scare, and the test checks object states, audio playback and how
 * many "sound ..." lines appear in the output.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Each scare, armed as ScareManager arms it, fires when the player walks into it.
public class ScareTests {

	/// <summary>
	/// Every test that calls this reloads level 1 first, so enabling the scare is the only change
	/// made before the walk-in.
	/// </summary>
	static T Arm<T>(string name) where T : Scare {
		Game.Load(1);
		T scare = Game.Get<T>(name);
		scare.enabled = true;
		return scare;
	}

	[Fact]
	public void ScareManagerArmsAtMostOneScareAndTheOthersDoNotFire() {
		Game.Load(1);
		Scare[] scares = Game.Get<ScareManager>("ScareManager").scares.ToArray();
		Assert.True(scares.Count(s => s.enabled) <= 1);
		// Walking into every scare left disabled must produce no "sound" text in the output, even
		// after 0.1 seconds of play.
		foreach (Scare scare in scares.Where(s => !s.enabled)) {
			Game.WalkInto(scare.gameObject.name);
		}
		Engine.Run(0.1f);
		Assert.DoesNotContain("sound", Game.output.ToString());
	}

	[Fact]
	public void AtticOpensWithACrashOnce() {
		AtticScare attic = Arm<AtticScare>("AtticScare");
		Game.WalkInto("AtticScare");
		Assert.False(attic.closedAttic.activeSelf);
		Assert.True(attic.openAttic.activeSelf);
		// The second walk-in must not play the crash again, so its count stays at 1.
		Game.WalkInto("AtticScare");
		Assert.Equal(1, Game.Count("sound AtticCrash"));
	}

	[Fact]
	public void BatsFlyTheirPathAndAreGone() {
		BatScare bats = Arm<BatScare>("BatScare");
		Game.WalkInto("BatScare");
		foreach (Transform bat in bats.bats.transform) {
			Assert.Equal("Take 001", bat.animation.lastPlayed);
		}
		Assert.True(bats.bats.GetComponent<AudioSource>().isPlaying);
		// Fifteen seconds must be enough for the whole path: by then the node list is empty, the
		// bats are hidden and their audio has stopped.
		Engine.Run(15);
		Assert.Empty(bats.pathNodes);
		Assert.False(bats.bats.activeSelf);
		Assert.False(bats.bats.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void SoundPlaysOnce() {
		Arm<SoundScare>("SoundScare");
		Game.WalkInto("SoundScare");
		Game.WalkInto("SoundScare");
		Assert.Equal(1, Game.Count("sound Whisper"));
	}

	[Fact]
	public void RockingChairRocksForItsDuration() {
		RockingScare rocking = Arm<RockingScare>("RockingScare");
		Transform chair = rocking.rockingChair.transform;
		Game.WalkInto("RockingScare");
		// The chair must be tilted right after the walk-in and back at identity once rockDuration
		// has passed.
		Assert.True(chair.localRotation != Quaternion.identity);
		Assert.True(rocking.rockSound.isPlaying);
		Engine.Run(rocking.rockDuration);
		Assert.True(chair.localRotation == Quaternion.identity);
		Assert.False(rocking.rockSound.isPlaying);
	}

	[Fact]
	public void FurnaceBurnsForItsTimeoutThenCoolsDown() {
		FurnaceScare furnace = Arm<FurnaceScare>("FurnaceScare");
		Game.WalkInto("FurnaceScare");
		Game.Player.transform.position = Vector3.zero;
		Assert.True(furnace.lightSystem.enabled && furnace.particle1.isPlaying && furnace.furnaceAudio.isPlaying);
		Engine.Run(furnace.effectTimeout);
		Assert.False(furnace.lightSystem.enabled || furnace.particle1.isPlaying || furnace.furnaceAudio.isPlaying);
		// Walking in again straight after the timeout must not relight the furnace. Only after a
		// further furnaceCooldown seconds does a walk-in turn the light back on.
		Game.WalkInto("FurnaceScare");
		Assert.False(furnace.lightSystem.enabled);
		Game.Player.transform.position = Vector3.zero;
		Engine.Run(furnace.furnaceCooldown);
		Game.WalkInto("FurnaceScare");
		Assert.True(furnace.lightSystem.enabled);
	}
}
