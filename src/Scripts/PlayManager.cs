using UnityEngine;

public class PlayManager : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Screen.lockCursor = true;
	}

}
