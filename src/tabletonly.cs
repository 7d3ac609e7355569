using UnityEngine;

public class tabletonly : MonoBehaviour {
	public bool forTablet = true;
	// Use this for initialization
	void Start () {
		// Screen height in inches. Below 3.1 inches counts as a phone, otherwise as a tablet.
		float heightInches = Screen.height/Screen.dpi; 
		
		if(heightInches < 3.1)
		{ 
			if(forTablet){
				gameObject.SetActive(false);
			}
		} 
		else 
		{
			if(!forTablet){
				gameObject.SetActive(false);
			}
		
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
