/*
 * Acts as a waypoint trigger that updates a car's next target, arrival order, lap checkpoints and
 * wrong-way count. conteo counts the cars reaching this waypoint, which gives each one its race
 * position.
 */
using UnityEngine;

public class punto : MonoBehaviour {
	public int mypunto;
	int conteo = 0;
	bool playerpass=false;
	// Use this for initialization
	void Start () {
	
	}
	void OnTriggerEnter(Collider other){
		PlayerCar myCar = other.GetComponent<PlayerCar>();
		if(myCar != null){

			//checkpoint
			if(mypunto > (PlayerCar.puntos.Length/5) && mypunto < ((PlayerCar.puntos.Length/5) * 2)){
				myCar.checkpoint = 1;
			}else if(mypunto > ((PlayerCar.puntos.Length/5) * 3) && mypunto < ((PlayerCar.puntos.Length/5) * 4) && myCar.checkpoint == 1  ){
				myCar.checkpoint = 2;
				GameManager.gamemanager.setfinish(0);
			}else if(mypunto == 0){
				if(myCar.checkpoint == 2){
					myCar.checkpoint = 0;

					myCar.lap++;
				}

				if(myCar.Human == true){
					GameManager.playerLap = myCar.lap;
				}
			}
			if(myCar.point < mypunto + 1 ){
				myCar.wrongway = 0;
				conteo ++;
				// The first car of a new round starts it afresh, so the player has not passed yet.
				if(conteo == 1) playerpass = false;
				myCar.point = mypunto + 1;
				myCar.position = conteo;
				// Past the last index the target wraps to waypoint 0. The target's x is then
				// jittered by an integer from -10 to 9.
				if(myCar.point + 1 >= PlayerCar.puntos.Length){
					myCar.point = 0;	
				}
				myCar.pointv3 = PlayerCar.puntos[myCar.point] +  new Vector3( Random.Range(-10,10),0,0);
				if(conteo == GameManager.cars.Length){
					conteo = 0;
				}
				if(myCar.Human == true){
					playerpass = true;
					GameManager.playerpunto =  mypunto;
				}
				if(playerpass == false && conteo >= GameManager.playerposicion)
				{
					for (int i = 0; i < GameManager.cars.Length; i++) {
						if(GameManager.cars[i].Human == true){
							GameManager.cars[i].position++;
						}
					}

				}
	
			}else if(myCar.point > mypunto){
				// After three backward hits, the target skips ten waypoints ahead and the car is
				// reset.
				myCar.wrongway ++;
				if(myCar.wrongway >= 3){
					myCar.wrongway = 0;
					myCar.point = myCar.point + 10;	
					myCar.resetCar();
				}
			}
		
		}
		
	}
	// Update is called once per frame
	void Update () {
	
	}
}
