using UnityEngine;

public class HighlightInteractiveObjects : MonoBehaviour {

	public GameObject leftArm;
	Inventory inventory;

	Transform screenCenter;

	//Used to turn off previous object highlighting
	ItemHighlighter lastObjectHighlighted;

	//Used to reset colliderHighlighted if the object is picked up.
	Collider colliderHighlighted;

	//Used to determine object to make active if the player has something in his left hand already.
	GameObject lastObjectPickedUp;

	void Start(){
		screenCenter = Camera.main.transform;

		//Get the inventory component.
		inventory = GetComponent<Inventory>();
	}

	// Update is called once per frame
	void Update () {
		RaycastHit hit;

		
		//x,y 0-1 0,0 is bottom left,1,1 is top right. z depth distance from camera (forward)
		Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5F, 0.5F, 0));

		// The return value is ignored. On a miss, hit keeps its default with a null collider,
		// which the check below handles. Only items within 5 units count.
		Physics.Raycast(ray, out hit, 5f);
    	Debug.DrawRay(ray.origin, ray.direction, Color.red);

		//If item is being looked at
		if(hit.collider != null && hit.collider.tag == Tags.item){
			// This is refreshed every frame an item is under the crosshair and cleared by
			// UnhighlightObject, so a click only reaches the item currently looked at.
			colliderHighlighted = hit.collider;

			ItemHighlighter newObject = hit.collider.GetComponent<ItemHighlighter>();

			//Event when a new object is looked at
			if(lastObjectHighlighted != newObject){
				//Stops past object from being highlighted.
				UnhighlightObject();

				//Starts new object highlighted
				lastObjectHighlighted = newObject;
				// ToggleHighlighter flips state, so each toggle here must be matched by exactly
				// one toggle in UnhighlightObject.
				lastObjectHighlighted.ToggleHighlighter();
			}
		}
		else{
			//Stops past object from being highlighted.
			UnhighlightObject();
		}

		//Checks for mouse click.
		if(Input.GetMouseButtonDown(0)){
			if(colliderHighlighted != null){
				this.InteractWithItem(colliderHighlighted);
			}
		}

	}

	void UnhighlightObject(){
		//Used to prevent player from being able to use an item that was recently looked away from.
		colliderHighlighted = null;

		if(lastObjectHighlighted != null){
			lastObjectHighlighted.ToggleHighlighter();
			lastObjectHighlighted = null;
		}
	}

	void InteractWithItem(Collider other){
		Reactor reactor = other.GetComponent<Reactor>();

		if(reactor != null){
			if(reactor.pickup){
				if(leftArm.activeSelf == false){
					leftArm.SetActive(true);
				}

				//Disable the object last picked up if this is your second object
				if(inventory.carryingLeft != null){
					inventory.carryingLeft.SetActive(false);

					//Makes last object appear where you are standing.
					lastObjectPickedUp.SetActive(true);
					lastObjectPickedUp.transform.position = this.transform.position;
				}

				inventory.carryingLeft = reactor.inventoryItem;
				lastObjectPickedUp = other.gameObject;
				reactor.Pickup();
			}
			else if(reactor.opener || reactor.rotateOpener){
				reactor.ToggleOpenClosed();
				reactor.playAudio();
			}
			else if(reactor.padlock && inventory.carryingLeft != null && inventory.carryingLeft.name == "Key"){
				//Current Item stored in left arm is key.
				reactor.UseKey();
			}
		}
		else{
			Debug.Log("No reactor associated with this object.");
		}
	}

}
