using UnityEngine;

public class Fire_Flicker : MonoBehaviour {

	//To store the previous intensity before it was changed
	float previousIntesity;

	//Is it currently flickering
	bool isFlickering;

	// number of time it has flickered
	int flickerCounter;

	// Max time it can flicker, modifiable via getter, setter
	int maxFlickerTime;

	//Has the torch brightened or dimmed. 
	bool isBrightening;

	//Reference to the light
	Light lightReference;

	//Reference to tansfrom of flame
	Transform transReference;

	//Origin point of the torch flame
	Vector3 originPoint;


	public int MaxFlickerTime {
		get {return maxFlickerTime;}
		set {maxFlickerTime = value;}
	}


	void Start () {
		lightReference = (Light)  GetComponent("Light");
		transReference = transform;
		previousIntesity = lightReference.intensity;
		isFlickering = false;
		flickerCounter = 0;
		maxFlickerTime = 3;
		isBrightening = false;
		originPoint = transReference.position;
	}
	

	void Update () {
		if (isFlickering)
		{

			//if flickering and counter is greater than max time, set everything back to normal, stop flickering
			if (flickerCounter >= maxFlickerTime)
			{
				lightReference.intensity = previousIntesity;
				flickerCounter = 0;
				isFlickering = false;
				transReference.position = originPoint;
			}
			else
			{
				//if not, keeping flickering
				//increase the counter

				float heightFlicker = (flickerCounter + 1) ;

				//if it is getting lighter, base on it is getting lighter, flickerCounnter, and originPoint
				if (isBrightening)
				{
					lightReference.intensity += 0.065f;
					heightFlicker = heightFlicker * 0.027f;
				}
				else
				{
					//if it is getting darker, base on it is getting darker, flickerCounnter, and originPoint
					lightReference.intensity -= 0.015f;
					heightFlicker = heightFlicker * -0.01f;
				}
				//set back the transform
				Vector3 flickerTransform = new Vector3(transReference.position.x, heightFlicker + transReference.position.y, transReference.position.z);
				transReference.position = flickerTransform;
				flickerCounter ++;
			}

		}
		else
		{
			//random will determine whether it will start flickering
			if (Random.Range(0,5) == 0)
			{
				float flickerAmount = 0;
				//lowers the flame or heighten the flame
				if (Random.Range(0,2) == 0)
				{
					isBrightening = true;
					flickerAmount = Random.Range(0.1f, 0.2f);
					lightReference.intensity += flickerAmount;
				}
				else
				{
					isBrightening = false;
					flickerAmount = Random.Range(0.025f, 0.05f);
					lightReference.intensity -= flickerAmount;
				}
				isFlickering = true;
				}

		}
	
	}
}
