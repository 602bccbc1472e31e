/*
 * Draws three stacked menu buttons each GUI pass, each with its own skin, which load scene 1, load
 * scene 4 or quit; Update unlocks the cursor every frame.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	public GUISkin menuSkin;
	public GUISkin menuNewSkin;
	public GUISkin menuCreditsSkin;
	public GUISkin menuQuitSkin;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		Screen.lockCursor = false;
	}

	void OnGUI ()
	{
		GUI.skin = menuSkin;
		// On an 800x600 screen this area is at x 208, y 284, sized 128 by 32; the next two areas
		// sit 32 and 64 pixels lower.
		GUILayout.BeginArea (new Rect (Screen.width / 2 - 192, (Screen.height - 32) / 2, 128, 32));
		GUI.skin = menuNewSkin;
		if (GUILayout.Button ("New"))
		{
			Application.LoadLevel (1);
		}
		GUILayout.EndArea ();

		GUILayout.BeginArea (new Rect (Screen.width / 2 - 192, (Screen.height - 32) / 2 + 32, 128, 32));
		GUI.skin = menuCreditsSkin;
		if (GUILayout.Button ("Credits"))
		{
			Application.LoadLevel (4);
		}
		GUILayout.EndArea ();

		GUILayout.BeginArea (new Rect (Screen.width / 2 - 192, (Screen.height - 32) / 2 + 64, 128, 32));
		GUI.skin = menuQuitSkin;
		if (GUILayout.Button ("Quit"))
		{
			Application.Quit ();
		}
		GUILayout.EndArea ();
	}
}
