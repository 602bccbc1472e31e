using UnityEngine;

public class CandleController : MonoBehaviour {
	
	public GameObject candle;

	void Update(){
		if(Input.GetMouseButtonDown(1)) //Right click toggles lamp state.
		{
			candle.GetComponent<Candle>().ToggleLight(); 
		}
	}
}
