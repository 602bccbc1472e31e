using UnityEngine;

public class Candle_Flicker : MonoBehaviour {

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
	float originPoint;

	//Reference to the flame transform
	Transform flameTransRef;


	//Must be assigned before starting,assign the "flameobj"
	public GameObject flameBoard;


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
		originPoint = transReference.position.y;
		flameTransRef = flameBoard.transform;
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
			}
			else
			{
				//if not, keeping flickering
				//increase the counter

				//flip the flame scale to give feeling of motion
				Vector3 newflamscale = new Vector3(-flameTransRef.localScale.x,flameTransRef.localScale.y,flameTransRef.localScale.z);
				flameTransRef.localScale = newflamscale;

				//add some height
				float heightFlicker = ((flickerCounter + 1) * 0.015f) ;

				//if it is getting lighter, base on it is getting lighter, flickerCounnter, and originPoint
				if (isBrightening)
				{
					lightReference.intensity += 0.05f;
				}
				else
				{
					//if it is getting darker, base on it is getting darker, flickerCounnter, and originPoint
					lightReference.intensity -= 0.05f;
					heightFlicker = -heightFlicker;
				}
				//set back the transform
				Vector3 flickerTransform = new Vector3(transReference.position.x, heightFlicker + transReference.position.y, transReference.position.z);
				flickerCounter ++;
			}

		}
		else
		{
			//random will determine whether it will start flickering

			//Random.range is inclusive both side
			if (Random.Range(0,10) == 0)
			{

				float flickerAmount = Random.Range(0.05f, 0.1f);

				//lowers the flame or heighten the flame
				// heighth gives height, low gives otherwise
				if (Random.Range(0,2) == 0)
				{
					isBrightening = true;
					lightReference.intensity += flickerAmount;

				}
				else
				{
					isBrightening = false;
					lightReference.intensity -= flickerAmount;
				}
				isFlickering = true;
				}

		}
	
	}
}
