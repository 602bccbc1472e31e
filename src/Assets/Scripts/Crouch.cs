/*
 * Lets the player toggle a crouch and hold shift to run, and sets the character motor's forward
 * speed to match. Start derives half heights from the camera and left arm positions. crouch and
 * stopCrouching shrink or restore the character controller, while Update eases the camera and both
 * arms toward the crouched or standing height.
 */
using UnityEngine;



public class Crouch : MonoBehaviour {
	float walkSpeed = 2f;
	float runSpeed = 2;
	float crouchSpeed = 1;

	private float speed;
	private float crouchHeight;
	private float crouchingHeight;
	private float armsCrouchHeight;
	private float armsCrouchingHeight;
	private float standingHeight;
	private float armsHeight;

	public Transform leftArmsTransform;
	public Transform rightArmsTransform;

	private bool crouching;
	private bool running;

	private CharacterMotor characterMotor;
	public GameObject mainCamera;

	private CharacterController controller;


	// Use this for initialization
	void Start () {
		characterMotor = GetComponent<CharacterMotor>();
		controller = GetComponent<CharacterController>();

		standingHeight = mainCamera.transform.localPosition.y;
		armsHeight = leftArmsTransform.localPosition.y;
		// The crouched camera height is half the standing height, and the drop is the other half,
		// so a standing height of 1.6 gives 0.8 for both.
		crouchingHeight = standingHeight/2;
		crouchHeight = standingHeight - crouchingHeight;

		// The arms are halved the same way, so both arm fields hold the same value and the snap
		// below that uses armsCrouchHeight lands on the crouched target.
		armsCrouchHeight = armsHeight/2;
		armsCrouchingHeight = armsHeight - armsCrouchHeight;
	}

	// Update is called once per frame
	void Update () {
		// Speed comes from the crouch and run flags as the previous frame left them, so input read
		// below only changes the speed on the next frame.
		if(crouching){
			speed = crouchSpeed;
		}
		else if(running){
			speed = runSpeed;
		}
		else{
			speed = walkSpeed;
		}

		if(Input.GetKey("left shift") || Input.GetKey("right shift")){
			// Shift cannot start a run while crouched, and crouch is checked first when picking
			// speed.
			if(!crouching){
				running = true;
			}
		}
		else{
			running = false;
		}

		//Controls entering and leaving crouch state.
		if(Input.GetButtonDown("Crouch")){
			if(crouching){
				this.stopCrouching();
				// Returning here skips this frame's easing and motor speed update; both resume on
				// the next frame.
				return;
			}
			else if(!crouching){
				this.crouch();
			}
		}

		if(crouching){
			if(leftArmsTransform.transform.localPosition.y > armsCrouchingHeight){
				// Only the left arm is tested, and the right arm moves by the same amount. Each
				// second covers armsCrouchHeight*8, so the half-height drop takes about 1/8
				// second, and a step that would pass the target snaps onto it.
				if(leftArmsTransform.localPosition.y - armsCrouchHeight * Time.deltaTime * 8f < armsCrouchingHeight){
					leftArmsTransform.localPosition = new Vector3(leftArmsTransform.localPosition.x, this.armsCrouchHeight, leftArmsTransform.localPosition.z);
					rightArmsTransform.localPosition = new Vector3(rightArmsTransform.localPosition.x, this.armsCrouchHeight, rightArmsTransform.localPosition.z);
				}
				else{
					leftArmsTransform.localPosition -= new Vector3(0, armsCrouchHeight * Time.deltaTime * 8f, 0);
					rightArmsTransform.localPosition -= new Vector3(0, armsCrouchHeight * Time.deltaTime * 8f, 0);
				}
			}

			if(mainCamera.transform.localPosition.y > crouchingHeight){
				// At a standing height of 1.6 and a deltaTime of 0.02, each step is 0.8*0.02*8 =
				// 0.128.
				if( mainCamera.transform.localPosition.y - crouchHeight * Time.deltaTime * 8f < crouchingHeight){
					mainCamera.transform.localPosition = new Vector3(mainCamera.transform.localPosition.x, this.crouchHeight, mainCamera.transform.localPosition.z);
				}
				else{
					mainCamera.transform.localPosition -= new Vector3(0, crouchHeight * Time.deltaTime * 8f, 0);
				}
			}
		}
		else{
			if(leftArmsTransform.localPosition.y < armsHeight){
				if(leftArmsTransform.localPosition.y + armsCrouchHeight * Time.deltaTime * 8f > armsHeight){
					leftArmsTransform.localPosition = new Vector3(leftArmsTransform.localPosition.x, this.armsHeight, leftArmsTransform.localPosition.z);
					rightArmsTransform.localPosition = new Vector3(rightArmsTransform.localPosition.x, this.armsHeight, rightArmsTransform.localPosition.z);
				}
				else{
					leftArmsTransform.localPosition += new Vector3(0, armsCrouchHeight * Time.deltaTime * 8f, 0);
					rightArmsTransform.localPosition += new Vector3(0, armsCrouchHeight * Time.deltaTime * 8f, 0);
				}
			}

			if(mainCamera.transform.localPosition.y < standingHeight){
				if( mainCamera.transform.localPosition.y + crouchHeight * Time.deltaTime * 8f > standingHeight){
					mainCamera.transform.localPosition = new Vector3(mainCamera.transform.localPosition.x, this.standingHeight, mainCamera.transform.localPosition.z);
				}
				else{
					mainCamera.transform.localPosition += new Vector3(0, crouchHeight * Time.deltaTime * 8f, 0);
				}
			}
		}

		//Significantly improves performance when walking to maintain proper velocity.
		characterMotor.movement.maxForwardSpeed = speed;
	}

	void crouch(){
		controller.height -= crouchHeight;
		// Lowering the center by half the height cut keeps the capsule's bottom in place, and
		// stopCrouching reverses both changes.
		controller.center -= new Vector3(0, crouchHeight/2, 0);
		crouching = true;
	}

	void stopCrouching(){
		controller.height += crouchHeight;
		controller.center += new Vector3(0, crouchHeight/2, 0); 
		crouching = false;
	}
}
