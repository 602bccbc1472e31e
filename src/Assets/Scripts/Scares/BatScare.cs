/*
 * Once something enters the trigger while the primer is active, the bats animate and fly along
 * pathNodes each frame. At the last node they are hidden and the sound stops.
 */
using UnityEngine;
using System.Collections.Generic;

public class BatScare : Scare {
	public GameObject bats;
	public GameObject primer;

	public List<Vector3> pathNodes = new List<Vector3>();
	public float flightSpeed = 1f;

	private AudioSource sfx;
	private bool startScare;
	private bool scareExpired;
	private Vector3 currentDestination;

	void Start(){
		// Start needs at least one path node.
		currentDestination = pathNodes[0];
		sfx = bats.GetComponent<AudioSource>();
	}

	void Update () {
		if(startScare && !scareExpired)
		{
			Fly();
		}
	}

	public override void OnTriggerEnter(Collider other)
	{
		if(enabled && !scareExpired && primer.activeSelf) //make sure to check primer here
		{
			startScare = true;
			foreach (Transform child in bats.transform)
			{
				child.animation.Play("Take 001");
			}
			sfx.Play();
		}
	}

	void Fly()
	{
		// Within 0.1 units of a node, that node is removed and the next one becomes the target.
		// When the list runs empty the flight ends, so the scare happens once.
		if(Vector3.Distance(bats.transform.localPosition,currentDestination) <= .1f && pathNodes.Count > 0)
		{
			pathNodes.RemoveAt(0);

			if(pathNodes.Count > 0)
			{
				currentDestination = pathNodes[0];
				bats.transform.LookAt(currentDestination);
			}
			else
			{
				StopFlight();
			}
		}

		if(bats.transform.localPosition != currentDestination)
		{
			bats.transform.localPosition = Vector3.Slerp(bats.transform.localPosition, currentDestination, flightSpeed*Time.deltaTime);
		}
	}

	void StopFlight()
	{
		sfx.Stop();
		bats.SetActive(false);
		scareExpired = true;
	}
}
