using UnityEngine;

public class DeathMenu : MonoBehaviour
{
	void Update ()
	{
		// If the player clicks or presses Enter, return to the main menu
		if (Input.GetMouseButtonDown (0) || Input.GetMouseButtonDown (0) || Input.GetKeyDown (KeyCode.KeypadEnter) || Input.GetKeyDown (KeyCode.Return))
		{
			Application.LoadLevel (0);
		}
	}
}
