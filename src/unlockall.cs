using UnityEngine;

public class unlockall : MonoBehaviour {
	public static bool unlocked=false;
	// Use this for initialization
	void Start () {
	
	}
	
	public void unlock(string s){
		// Only an exact match unlocks. The field is then disabled and hidden so it cannot be used
		// again.
		if(s == "openall"){
			unlocked =true;
			GetComponent<UnityEngine.UI.InputField>().interactable = false;
			gameObject.SetActive(false);
		}
	}		
	// Update is called once per frame
	void Update () {
	
	}
}
