/*
 * Handles a left click on an item-tagged collider. A pickup Reactor replaces the left-hand
 * inventory item and hides the old one, and the first key picked up spawns the monster. An opener
 * Reactor is toggled open or closed.
 */
using UnityEngine;

public class ItemManipulator : MonoBehaviour {
	public GameObject LeftArm;

	public SmokeMonsterBehavoir monster;

	private bool keyCarried;
	
	public void TryPickup(Collider other)
	{
		if(other.tag == Tags.item && Input.GetMouseButtonDown(0)){
			Reactor reactor = other.GetComponent<Reactor>();

			if(reactor != null){
				if(reactor.pickup)
				{
					Inventory inv = GetComponent<Inventory>();
					if(Input.GetMouseButtonDown(0))
					{
						if(inv.carryingLeft != null){
							inv.carryingLeft.SetActive(false);
						}
						inv.carryingLeft = reactor.inventoryItem;
					}
					// keyCarried latches, so the monster spawns only on the first key.
					if(keyCarried == false && reactor.IsKey()){
						Debug.Log("Monster spawned.");
						keyCarried = true;
						monster.SpawnMonster();
					}
					reactor.Pickup();
				}
				else if(reactor.opener)
				{
					reactor.ToggleOpenClosed();
				}
			}
			else{
				Debug.Log("No reactor associated with this object.");
			}
		}
	}
}
