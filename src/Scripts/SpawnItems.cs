using UnityEngine;

public class SpawnItems : MonoBehaviour {

	public Transform spawnTransform;

	// Use this for initialization
	void Awake () {
		GameObject[] spawners = GameObject.FindGameObjectsWithTag("ItemSpawn");
		int areaIndex = Random.Range(0, spawners.Length);
		spawnTransform = spawners[areaIndex].transform;

		int randomIndex;

		//Assume the player will spawn in the first area found by findgameobjectsWithTag (for now)
		GameObject key = GameObject.Find("Key");
		GameObject potato = GameObject.Find("Potato");

		randomIndex = Random.Range(0, spawners.Length);
		key.transform.position = spawnTransform.position;
		while(spawners.Length > 1 && randomIndex == areaIndex){
			randomIndex = Random.Range(0, spawners.Length);
		}

		spawnTransform = spawners[randomIndex].transform;
		potato.transform.position = spawnTransform.position;
	}
}
