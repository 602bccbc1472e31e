using UnityEngine;

public class FurnaceScare : Scare 
{
	public Light lightSystem;
	public ParticleSystem particle1;
	public ParticleSystem particle2;
	public AudioSource furnaceAudio;
	
	// Variables //
	private float timer;
	public float effectTimeout = 10F;
	public float furnaceCooldown = 20F;
	
	public void Update()
	{	
		if(timer > 0) // Cooldown before the furnace can fire again
		{
			timer -= Time.deltaTime;
		}
	}

	void OnTriggerStay(Collider other)
	{
		// OnTriggerStay runs every physics step while a collider stays inside, so this gate
		// decides when the furnace can relight.
		if(!enabled || timer > 0) // The furnace is not armed or is still cooling down
		{
			return;
		}

		lightSystem.enabled = true;
		
		particle1.Play();
		particle2.Play();
		if(furnaceAudio != null && !furnaceAudio.isPlaying) // If property exists and audio is off
		{
			furnaceAudio.Play();
		}
		
		Invoke("StopFurnace", effectTimeout);
	}

	/// <summary>
	/// Left empty so only OnTriggerStay lights the furnace.
	/// </summary>
	public override void OnTriggerEnter(Collider other) {}
	
	void StopFurnace()
	{	
		// The cooldown counts from when the effect stops.
		timer = furnaceCooldown;
		
		particle1.Stop();
		particle2.Stop();
		lightSystem.enabled = false;
		if(furnaceAudio != null && furnaceAudio.isPlaying)
		{
			furnaceAudio.Stop();
		}
	}
}
