/*
 * Spins a wheel about eje each frame by the car's forward relative speed, reversed when alrevez is
 * set. At Start, a front wheel is moved under a new pivot object placed at its position under the
 * old parent. Steering then turns the pivot while the spin stays on the wheel. The pivot angle is
 * horizontal times cantidadDeInclinacion, e.g. 0.5 × 30 gives 15 degrees. It goes on y, or on z as
 * a lean when motor is set.
 */
using UnityEngine;

public class Gomas : MonoBehaviour {

	public Vector3 eje = new Vector3 (1, 0, 0);
	public float gomaSpeed = 1;
	public float cantidadDeInclinacion =30;
	public bool frente;
	public bool alrevez;

	private PlayerCar pcar;
	private GameObject parentGO;

	public bool motor;
	// Use this for initialization
	void Start () {
		pcar = GetComponentInParent<PlayerCar>();
		if (frente) {
			parentGO = new GameObject ("Transform" + name);
			parentGO.transform.SetParent (transform.parent);
			parentGO.transform.localEulerAngles = new Vector3 ();
			parentGO.transform.position = this.transform.position;
			transform.SetParent (parentGO.transform, true);
		}

	}
	
	// Update is called once per frame
	void Update () {
		if (alrevez) {
			transform.Rotate (eje, pcar.relativeVelocity.z * gomaSpeed * -1);
		} else {
			transform.Rotate (eje, pcar.relativeVelocity.z * gomaSpeed);
		}
	
		if (parentGO != null) {
			if (motor) {
				Vector3 angles = parentGO.transform.localEulerAngles;
				angles.z = pcar.horizontal * cantidadDeInclinacion;
				parentGO.transform.localEulerAngles = angles;
			}else{
				Vector3 angles = parentGO.transform.localEulerAngles;
				angles.y = pcar.horizontal * cantidadDeInclinacion;
				parentGO.transform.localEulerAngles = angles;
			}

		}
	}
}
