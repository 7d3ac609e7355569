using UnityEngine;

public class PlayerCar : MonoBehaviour {
	public static Vector3[] puntos;
	public static float horizontalS;
	public static float verticalS;
	public bool Human;
	public bool IsGrounded;
	public bool finished;
	public int position;
	public int point;
	public int lap = 1;
	public int checkpoint;
	public int wrongway;
	public Vector3 pointv3;
	public Vector3 relativeVelocity;
	public float horizontal;
	// Degrees per second at full steering, and units per second at full throttle.
	public float turnSpeed = 90;
	public float topSpeed = 50;

	/// <summary>
	/// The human car follows the touch controls; any other car steers toward pointv3 at full
	/// throttle. Nothing moves during the start countdown.
	/// </summary>
	void Update () {
		if (GameManager.count > 0) {
			return;
		}
		float vertical = 1;
		if (Human) {
			horizontal = horizontalS;
			vertical = verticalS;
		} else {
			Vector3 target = transform.InverseTransformPoint (pointv3);
			horizontal = Mathf.Clamp (Mathf.Atan2 (target.x, target.z) * Mathf.Rad2Deg / 45, -1, 1);
		}
		transform.Rotate (Vector3.up, horizontal * turnSpeed * Time.deltaTime);
		relativeVelocity = Vector3.forward * vertical * topSpeed;
		transform.position += transform.forward * vertical * topSpeed * Time.deltaTime;
	}

	void OnCollisionEnter (Collision collision) {
		IsGrounded = true;
	}

	void OnCollisionExit (Collision collision) {
		IsGrounded = false;
	}

	/// <summary>
	/// Puts the car back on the track at its target point, facing the point after it.
	/// </summary>
	public void resetCar () {
		if (point + 1 >= puntos.Length) {
			point = 0;
		}
		transform.position = puntos [point];
		transform.LookAt (puntos [point + 1]);
	}
}
