// Stand-in for CharacterMotor of Unity's Standard Assets (the first-person motor), which is not in this
// project and no registry serves: it moves the CharacterController by the Horizontal and Vertical axes,
// turned by the object's rotation, at movement.maxForwardSpeed units a second.
using UnityEngine;

public class CharacterMotorMovement {
	public float maxForwardSpeed;
}

public class CharacterMotor : MonoBehaviour {
	public CharacterMotorMovement movement = new CharacterMotorMovement();

	void Update () {
		Vector3 direction = transform.rotation * new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
		GetComponent<CharacterController>().Move(direction * movement.maxForwardSpeed * Time.deltaTime);
	}
}
