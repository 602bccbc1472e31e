using UnityEngine;
using System.Collections.Generic;

public class Inventory : MonoBehaviour {
	public List<GameObject> items;
	public GameObject carryingLeft; //Always has an active item
	public GameObject carryingRight;
}
