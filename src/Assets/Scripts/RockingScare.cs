/*
 * Rocks a chair when something enters its trigger while this scare is enabled, starting a looping
 * sound and swinging the chair between two set rotations every frame. Once rockDuration seconds
 * have passed, it puts the chair back to where it started and stops the sound.
 */
using UnityEngine;

public class RockingScare : Scare
{
	public GameObject rockingChair;
	public float rockSpeed = 1F;
	public bool rockChair;
	public Vector3 rockForwardAngles;
	public Vector3 rockBackAngles;
	public float rockDuration;
	public AudioSource rockSound;

	private Quaternion originalRotation;
	private Quaternion rockForwardRotation;
	private Quaternion rockBackRotation;

	private bool rockForward;

	private float duration;

	void Start ()
	{
		rockForwardRotation = Quaternion.Euler (rockForwardAngles.x, rockForwardAngles.y, rockForwardAngles.z);
		rockBackRotation = Quaternion.Euler (rockBackAngles.x, rockBackAngles.y, rockBackAngles.z);
		// The starting rotation is saved so the chair can be put back when rocking ends.
		originalRotation = rockingChair.transform.localRotation;
	
	}
	
	void Update ()
	{
		if (rockChair)
		{
			RockChair();
			Mathf.Lerp (rockSpeed, 0, rockDuration * Time.deltaTime);

			duration += Time.deltaTime;
			// For example, with rockDuration 3 the chair rocks until just over 3 seconds of frames
			// have gone by.
			if (duration > rockDuration)
			{
				rockChair = false;
				rockingChair.transform.localRotation = originalRotation;

				rockSound.Stop();
			}
			
		}
	}

	public override void OnTriggerEnter (Collider other)
	{
		if (!enabled)
		{
			return;
		}
		rockChair = true;
		rockSound.loop = true;
		rockSound.Play();
	}
	
	void RockChair ()
	{
		// The direction changes only when the chair reaches one of the targets. It starts out
		// false, so the first swing goes back.
		if (rockingChair.transform.localRotation == rockForwardRotation)
		{
			rockForward = false;
		}
		else if (rockingChair.transform.localRotation == rockBackRotation)
		{
			rockForward = true;
		}
		
		if (rockForward)
		{
			// rockSpeed is the Slerp fraction, so the default of 1 snaps straight to the target
			// each frame.
			rockingChair.transform.localRotation = Quaternion.Slerp (rockingChair.transform.localRotation, rockForwardRotation, rockSpeed);
		}
		else
		{
			rockingChair.transform.localRotation = Quaternion.Slerp (rockingChair.transform.localRotation, rockBackRotation, rockSpeed);
		}
	}
}
