using UnityEngine;
using UnityEngine.UI;

public class Cronometro : MonoBehaviour {
	public static float tiempo;
	Text texto;

	void Start () {
		tiempo = 0;
		texto = GetComponent<Text>();
	}

	/// <summary>
	/// The race clock runs from the end of the countdown until the finish.
	/// </summary>
	void Update () {
		if (GameManager.count <= 0 && !GameManager.finish) {
			tiempo += Time.deltaTime;
		}
		if (texto != null) {
			texto.text = tiempo.ToString ("0.00");
		}
	}
}
