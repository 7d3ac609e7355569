using UnityEngine;

public class Goal : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Any collider carrying a PlayerCar is passed on. The manager decides by mode and progress
	/// whether it has finished.
	/// </summary>
	void OnTriggerEnter(Collider other){
		PlayerCar pc = other.GetComponent<PlayerCar>();
		if (pc != null) {
			GameManager.gamemanager.Goal(pc);
		}

	}
	// Update is called once per frame
	void Update () {
	
	}
}
