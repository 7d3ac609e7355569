/*
 * Makes a level button clickable only when the required level's saved best position is below
 * posicionMinima, or when unlockall.unlocked is set. With posicionMinima 3, a saved 2 unlocks and
 * a 3 does not. A missing key reads 1000.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour {

	public string OpenLevel=string.Empty;
	public string RequiredLevel = string.Empty;
	public int numeroDeNivel = 1;
	public int posicionMinima =3;
	bool unlocked;
	void Start () {
		if (RequiredLevel!=string.Empty && unlockall.unlocked==false) {
			if (PlayerPrefs.GetInt(RequiredLevel,1000) < posicionMinima ){
				GetComponent<Button>().interactable = true;
			}else{
				GetComponent<Button>().interactable = false;
			}
		}else{
			GetComponent<Button>().interactable = true;
		}
		unlocked = unlockall.unlocked;
	}

	public void openLevel(){
		GameManager.level = OpenLevel;
		// Global level number, e.g. button 1 with numeroLevel1S 5 gives 5.
		GameManager.levelnum = numeroDeNivel + ComienzoDeNiveles.numeroLevel1S - 1;
		Application.LoadLevel ("loading");
	}
	/// <summary>
	/// If unlockall.unlocked changes while this menu is open, the button becomes clickable.
	/// </summary>
	void Update(){
		if (unlockall.unlocked != unlocked) {
			GetComponent<Button>().interactable = true;
			unlocked = unlockall.unlocked;
		}
	}
}
