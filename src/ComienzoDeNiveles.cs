using UnityEngine;

public class ComienzoDeNiveles : MonoBehaviour {
	public static int numeroLevel1S;
	// Scene index of the first level.
	public int numeroLevel1 = 2;

	void Start () {
		numeroLevel1S = numeroLevel1;
	}
}
