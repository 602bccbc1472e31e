/*
 * Toggles the renderer between the material saved at Start and the highlight material by comparing
 * against the saved original.
 */
using UnityEngine;

public class ItemHighlighter : MonoBehaviour {

	public Material highlight;
	private Material origMaterial;
	// Use this for initialization
	void Start () {
		origMaterial = renderer.material;
	}

	public void ToggleHighlighter(){
		if(renderer.material == origMaterial){
			renderer.material = highlight;
		}
		else{
			renderer.material = origMaterial;
		}
	}
}
