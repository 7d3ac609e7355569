using UnityEngine;

public class Pause : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Changes only the time scale. Showing menus and handling the banner are left to the caller.
	/// </summary>
	public void Pausar(bool pausa){
		if (pausa) {
			Time.timeScale = 0f;
		}else{
			Time.timeScale = 1;
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
