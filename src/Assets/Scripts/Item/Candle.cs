using UnityEngine;

public class Candle : MonoBehaviour {
	public GameObject candleLight;
	public Vector3 burnedOutPosition;
	public bool lit = true;

	public float duration = 15.0f*60.0f; 
	private float elapsedDuration = 0.0f;
	private bool consumed;

	private Transform rootBoneTransform;

	private float inverseIntensity;

	// Use this for initialization
	void Start () {


		rootBoneTransform = this.transform.FindChild("MOVE_CANDLE");

		//transform.up is wrong, contains values for 180 degree rotation
		Vector3 upwardsAxis = this.transform.Find("ROOT_CANDLE").up;
		upwardsAxis = new Vector3(upwardsAxis.x, -upwardsAxis.y, upwardsAxis.z);

		inverseIntensity = candleLight.light.intensity * -1.0f;

		Debug.Log(rootBoneTransform.localPosition);
		Debug.Log(burnedOutPosition);
	}
	
	// Update is called once per frame
	void Update () {
		if(lit){

			if(!consumed){
				elapsedDuration += Time.deltaTime;
				rootBoneTransform.localPosition = Vector3.Lerp(rootBoneTransform.localPosition, burnedOutPosition, Time.deltaTime/duration);
				rootBoneTransform.localPosition = new Vector3(0.0f, 0.0f, rootBoneTransform.localPosition.z);
			}
			
			candleLight.light.intensity = Mathf.Lerp(candleLight.light.intensity, inverseIntensity, Time.deltaTime/duration);
		}

		
		if(elapsedDuration > duration){
			consumed = true;
		}
	}

	public void ToggleLight(){
		if(lit){
			this.BlowOutCandle();
		}
		else{
			this.LightCandle();
		}
	}

	void BlowOutCandle(){
		lit = false;

		candleLight.SetActive(false); //turn off the light (2 lights cast shadows, 1 in the flame, 1 on the ground)
	}

	void LightCandle(){
		if(!consumed){
			lit = true;
			
			candleLight.SetActive(true); //turn on the light (2 lights cast shadows, 1 in the flame, 1 on the ground)
		}
	}
}
