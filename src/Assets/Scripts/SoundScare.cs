/*
 * Plays its queued sound the first time something enters the trigger while the scare is enabled.
 */
using UnityEngine;

public class SoundScare : Scare
{
	public AudioSource queuedSound;
	
	// Variables //
	private bool triggered = false;
	
	public override void OnTriggerEnter(Collider other)
	{
		if(enabled && !triggered)
		{
			triggered = true;
			queuedSound.Play();
		}
	}
}
