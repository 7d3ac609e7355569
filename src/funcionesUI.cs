/*
 * At Start, copies moregamesLink into the static moregamesUrl and opens levelMenu when the static
 * showmenu is set.
 */
using UnityEngine;

public class funcionesUI : MonoBehaviour {
	public static string moregamesUrl;
	public static bool showmenu;
	public string moregamesLink;
	public GameObject levelMenu;

	void Start () {
		moregamesUrl = moregamesLink;
		if (showmenu) {
			levelMenu.SetActive (true);
		}
	}
}
