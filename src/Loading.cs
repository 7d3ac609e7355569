using UnityEngine;

public class Loading : MonoBehaviour {

	// Loads the level that restart or a level button chose.
	void Start () {
		Application.LoadLevel (GameManager.levelnum);
	}
}
