/*
 * Shows the player's progress in a Text. In race mode it is the percentage of the way from the
 * start to the finish; in circuit mode it is laps done out of the total.
 */
using UnityEngine;
using UnityEngine.UI;  
using System.Collections;

public class porciento : MonoBehaviour {
	Text texto;
	public Text textoTitulo;
	// Use this for initialization
	void Start () {
		texto = GetComponent<Text>();
		StartCoroutine(changeTitle());
	}

	IEnumerator changeTitle(){
		// The title is set only once, half a second after start.
		yield return new WaitForSeconds(0.5f);
		if(GameManager.gamemanager.ModoDeJuego == GameManager.levelMode.race){
			textoTitulo.text = "Progress";
		}else if(GameManager.gamemanager.ModoDeJuego == GameManager.levelMode.circuit){
			textoTitulo.text = "Lap";
		}
	
	}

	// Update is called once per frame
	void Update () {
		if(GameManager.gamemanager.ModoDeJuego == GameManager.levelMode.race){
			texto.text = string.Empty 
				+ ((GameManager.playerpunto - GameManager.gamemanager.startPoint) * 100 )/(GameManager.gamemanager.finishPoint - GameManager.gamemanager.startPoint) 
				+ "%";
		}else if(GameManager.gamemanager.ModoDeJuego == GameManager.levelMode.circuit){
			// The lap is capped at the total, so lap 4 of 3 still shows 3/3.
			texto.text = string.Empty  + Mathf.Min(GameManager.playerLap,GameManager.gamemanager.laps) + "/" + GameManager.gamemanager.laps;
		}
	
	}
}
