using UnityEngine;

public class Reactor : MonoBehaviour {

	public bool padlock;
	public Rigidbody doorOne;
	public Rigidbody doorTwo;
	public Light winLight;

	public bool pickup;

	public bool keyItem;

	public GameObject inventoryItem;

	public bool open;
	public bool opener;
	public Vector3 openPosition;
	public float openSpeed = 1f;
	public float closeSpeed = 1f;
	private Vector3 closedPosition;

	public bool rotateOpen;
	public bool rotateOpener;
	public Vector3 openAngles;
	public GameObject rotatorHinge;
	public float rotateOpenSpeed = 1f;
	public float rotateCloseSpeed = 1f;
	private Quaternion closedRotation;
	private Quaternion openRotation;

	public AudioSource audioEffect;
	public AudioClip sfx;

	void Awake()
	{
		// This is captured before applying the open start state, so the position placed in the
		// scene is always the closed one.
		closedPosition = transform.localPosition;
		if(opener && open)
		{
			transform.localPosition = openPosition;
		}

		if(rotateOpener){
			closedRotation = openRotation = rotatorHinge.transform.rotation;
			if(rotateOpen)
			{
				rotatorHinge.transform.rotation = openRotation;
			}
		}

		// If openAngles is zero, openRotation stays equal to the starting rotation and rotating
		// has no visible effect. Angles are Euler degrees.
		if(openAngles != Vector3.zero)
		{
			openRotation = Quaternion.Euler(openAngles.x, openAngles.y, openAngles.z);
		}
	}

	public void Pickup()
	{
		// The world object is hidden and the held copy is shown.
		this.gameObject.SetActive(false);
		inventoryItem.SetActive(true);
	}

	// Update is called once per frame
	void Update () {

		if(opener){
			RunOpenClose();
		}

		if(rotateOpener){
			RunRotateOpenClose();
		}
	}

	void RunOpenClose()
	{

		//localPosition is used instead of position since it is always relative
		//position is absolute coordinates.

		if(open && transform.localPosition != openPosition)
		{
			// Slerp with speed*deltaTime closes a fraction of the remaining gap each frame. For
			// example, speed 1 at 60 fps closes about 1.7%. Unity's approximate == on vectors and
			// quaternions lets these loops settle.
			transform.localPosition = Vector3.Slerp(transform.localPosition, openPosition, openSpeed*Time.deltaTime);
		}
		else if(open == false && transform.localPosition != closedPosition)
		{
			transform.localPosition = Vector3.Slerp(transform.localPosition, closedPosition, closeSpeed*Time.deltaTime);
		}
		
		//Using the fully opened and fully closed position to enable and disable a trigger collider
		//so the player can't bump into any aspect of the door while its opening or closing.
		//However if the player is in the doors way of opening/closing then they'll find themselves in
		//quite a dilemma (out of level too). "Be Careful!"
		if(collider != null && (transform.localPosition == openPosition || transform.localPosition == closedPosition))
		{
			// The collider is solid only at rest at either end and is a trigger while moving.
			collider.isTrigger = false;
		}
		else if(collider != null)
		{
			collider.isTrigger = true;
		}
	}

	void RunRotateOpenClose()
	{
		if(rotateOpen && rotatorHinge.transform.localRotation != openRotation)
		{
			rotatorHinge.transform.localRotation = Quaternion.Slerp(rotatorHinge.transform.localRotation, openRotation, rotateOpenSpeed*Time.deltaTime);
		}
		else if(rotateOpen == false && rotatorHinge.transform.localRotation != closedRotation)
		{
			rotatorHinge.transform.localRotation = Quaternion.Slerp(rotatorHinge.transform.localRotation, closedRotation, rotateCloseSpeed*Time.deltaTime);
		}

		if(collider != null)
		{
			if(rotatorHinge.transform.localRotation == openRotation || rotatorHinge.transform.localRotation == closedRotation)
			{
				collider.isTrigger = false;
			}
			else
			{
				collider.isTrigger = true;
			}
		}
	}

	public void ToggleOpenClosed()
	{
		if(opener)
		{
			// This only flips the target. Update animates towards it.
			open = !open;
		}

		if(rotateOpener)
		{
			rotateOpen = !rotateOpen;
		}
	}

	//Currently only implemented for the window. Will make it more dynamic if more objects are needed to be unlocked.
	public void UseKey() {
		//Handle padlock unlock

		//Handle door opening sequence

		winLight.intensity = 10.0f;
		renderer.enabled = false;
		// The doors must be non-kinematic for AddForce to move them.
		doorOne.rigidbody.isKinematic = false;
		doorTwo.rigidbody.isKinematic = false;

		doorOne.AddForce(Vector3.back * 1000.0f);
		doorTwo.AddForce(Vector3.back * 1000.0f);

		// After 3 seconds, scene index 3 from the build settings is loaded.
		this.Invoke("EndGame", 3.0f); //Third Scene is the Thank you Scene.

		//Win!
	}

	void EndGame(){
		Application.LoadLevel(3);
	}


	public void playAudio(){
		// A playing audioEffect is not restarted. sfx is played additionally as a one-shot at this
		// position.
		if(audioEffect != null && !audioEffect.isPlaying){
			audioEffect.Play();
		}
		if(sfx != null){
			AudioSource.PlayClipAtPoint(sfx, this.transform.position, 1.0f);
		}
	}

	public bool IsKey(){
		return this.keyItem;
	}
}
