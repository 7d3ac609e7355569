using UnityEngine;

public class EraseData : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Deletes every saved key, including best positions and times, then reloads this scene so its
	/// screens read the cleared values.
	/// </summary>
	public void erasedata() {
		PlayerPrefs.DeleteAll ();
		Application.LoadLevel (Application.loadedLevelName);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
