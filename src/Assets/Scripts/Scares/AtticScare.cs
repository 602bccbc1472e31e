/*
 * On its first trigger entry while enabled, hides the closed attic, shows the open one and plays
 * the crash.
 */
using UnityEngine;

public class AtticScare : Scare {

	public GameObject closedAttic;
	public GameObject openAttic;
	public AudioSource crashingAudio;
	public bool atticOpened;

	public override void OnTriggerEnter(Collider other)
	{
		if(enabled && !atticOpened)
		{
			atticOpened = true;
			closedAttic.SetActive(false);
			openAttic.SetActive(true);
			crashingAudio.Play();
		}
	}
}
