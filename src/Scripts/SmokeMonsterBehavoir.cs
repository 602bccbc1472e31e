using UnityEngine;

public class SmokeMonsterBehavoir : MonoBehaviour {

	private Transform currentSpawnPoint;
	public Transform livingRoomSpawnPoint;
	public Transform basementSpawnPoint;
	public Transform diningRoomSpawnPoint;
	public Transform bedroomSpawnPoint;
	public Transform masterBedroomSpawnPoint;
	public Transform atticSpawnPoint;
	public Transform nursrySpawnPoint;
	public Transform target;

	public AudioClip monsterScream;
	public AudioClip monsterHowl;

	int moveSpeed;
	int rotationSpeed;
	float maxDistance;
	string targetFloorLevel;
	string lastFloorLevel;

	float howlCoolDown;
	
	Transform monsterTransform;

	bool spawned = false;
	public float timeToSpawn = 240f;
	float spawnTimer;

	int spawnPointCount = 7; //How many spawn points there are in the array.

	float teleportCooldown; //Basically stores the time past when the next teleport should be.
	float cooldownDuration = 5f; //How long to wait between teleports.

	float groundFloorHeight; //Will keep track of the floor the monster and player are on.
	float secondFloorHeight = 3; //Not a fully accurate representation of the second floor.
	float atticHeight = 6; //Forgot to leave space between the attic and second floor.

	
	// Use this for initialization
	void Start () {
		GameObject player = GameObject.Find("Player"); //Monster spawning targets the player.
		//Again not the best method, but the array of spawn points was creating issues.
		GameObject[] spawnPoints = GameObject.FindGameObjectsWithTag("MonsterSpawn");
		foreach(GameObject spawn in spawnPoints){
			if(spawn.name == "AtticSpawn"){
				atticSpawnPoint = spawn.transform;
			}
			if(spawn.name == "BasementSpawn"){
				basementSpawnPoint = spawn.transform;
			}
			if(spawn.name == "BedroomSpawn"){
				bedroomSpawnPoint = spawn.transform;
			}
			if(spawn.name == "DiningRoomSpawn"){
				diningRoomSpawnPoint = spawn.transform;
			}
			if(spawn.name == "LivingRoomSpawn"){
				livingRoomSpawnPoint = spawn.transform;
			}
			if(spawn.name == "MasterSpawn"){
				masterBedroomSpawnPoint = spawn.transform;
			}
			if(spawn.name == "NursrySpawn"){
				nursrySpawnPoint = spawn.transform;
			}
		}

		//Time start variables.
		spawned = false;
		spawnTimer = Time.time + timeToSpawn;

		howlCoolDown = Time.time + 6f;
		monsterTransform = this.transform;
		target = player.transform;
		maxDistance = 2.0f;
		rotationSpeed = 4;
		moveSpeed = 1;
	}

	void Awake(){
		teleportCooldown = 0f;
		targetFloorLevel = "Ground";
	}

	
	// Update is called once per frame
	void Update () {
		if(Time.time > spawnTimer && spawned == false){
			SpawnMonster();
			spawned = true;
		}

		//After spawning begins to move towards player.
		if(spawned == true){
			float dist = Vector3.Distance (target.position, monsterTransform.position);
			if(dist < 3f){
				Application.LoadLevel(2);
			}
			
			monsterTransform.rotation = Quaternion.Slerp (monsterTransform.rotation, Quaternion.LookRotation (target.position - monsterTransform.position), rotationSpeed * Time.deltaTime);
			if (dist > maxDistance) {
				float height = monsterTransform.position.y;
				monsterTransform.position += monsterTransform.forward * moveSpeed * Time.deltaTime;
				monsterTransform.position = new Vector3(monsterTransform.position.x, height, monsterTransform.position.z);

				if(Time.time > howlCoolDown){
					AudioSource.PlayClipAtPoint(monsterHowl, monsterTransform.position);
					howlCoolDown = Time.time + 6f;
				}
			}

			if(Time.time > teleportCooldown){
				CheckTargetFloorLevel();
				Teleport();
			}

			//Some ensured behavoirs.
			if(dist == maxDistance){
				animation.Play("Attack");
			}
			else{
				animation.Play("Idle");
			}
		}
	}

	//Used to ensure that the monster only teleports to specific levels of the house.
	//Prevents cheap kills across crazy distance.
	void CheckTargetFloorLevel(){
		if(target.position.y < groundFloorHeight){
			lastFloorLevel = targetFloorLevel; //Used to check if a change occured.
			targetFloorLevel = "Basement";
		}
		if(target.position.y >= groundFloorHeight && target.position.y < secondFloorHeight){
			lastFloorLevel = targetFloorLevel;
			targetFloorLevel = "Ground";
		}
		if(target.position.y >= secondFloorHeight && target.position.y < atticHeight){
			lastFloorLevel = targetFloorLevel;
			targetFloorLevel = "Second";
		}
		if(target.position.y >= atticHeight){
			lastFloorLevel = targetFloorLevel;
			targetFloorLevel = "Attic";
		}
	}

	public void SpawnMonster(){
		spawned = true;

		int randomPoint = Random.Range(0, spawnPointCount - 1);
		randomPoint = 0;

		if(randomPoint == 0){
			currentSpawnPoint = livingRoomSpawnPoint;
		}
		else if(randomPoint == 1){
			currentSpawnPoint = basementSpawnPoint;
		}
		else if(randomPoint == 2){
			currentSpawnPoint = diningRoomSpawnPoint;
		}
		else if(randomPoint == 3){
			currentSpawnPoint = bedroomSpawnPoint;
		}
		else if(randomPoint == 4){
			currentSpawnPoint = masterBedroomSpawnPoint;
		}
		else if(randomPoint == 5){
			currentSpawnPoint = atticSpawnPoint;
		}
		else{
			currentSpawnPoint = nursrySpawnPoint;
		}

		AudioSource.PlayClipAtPoint(monsterScream, target.position);
		monsterTransform.position = currentSpawnPoint.position;

	}


	/// <summary>
	/// Currently half implemented.
	/// </summary>
	void Teleport(){
		//If the target has changed floors.
		if(targetFloorLevel != lastFloorLevel){
			if(targetFloorLevel == "Basement"){
				currentSpawnPoint = basementSpawnPoint;
				monsterTransform.position = currentSpawnPoint.position;
				teleportCooldown = Time.time + cooldownDuration;
			}
			else if(targetFloorLevel == "Ground"){
				currentSpawnPoint = livingRoomSpawnPoint;
				monsterTransform.position = currentSpawnPoint.position;
				teleportCooldown = Time.time + cooldownDuration;
			}
			else if(targetFloorLevel == "Second"){
				currentSpawnPoint = bedroomSpawnPoint;
				monsterTransform.position = currentSpawnPoint.position;
				teleportCooldown = Time.time + cooldownDuration;
			}
			else if(targetFloorLevel == "Attic"){
				currentSpawnPoint = atticSpawnPoint;
				monsterTransform.position = currentSpawnPoint.position;
				teleportCooldown = Time.time + cooldownDuration;
			}
		}
	}
}
