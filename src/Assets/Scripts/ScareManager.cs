using UnityEngine;
using System.Collections.Generic;

// Manages the scares by randomising them
public class ScareManager : MonoBehaviour
{
	// List of scares
	public List<Scare> scares = new List<Scare>();

	// At start, enables a random scare (or none)
	void Start ()
	{
		int randomNum = Random.Range (0, scares.Count + 1);

		if (randomNum < scares.Count)
		{
			scares[randomNum].enabled = true;
		}
	}
}
