/*
 * Records a route while the player drives, but only when createpoints is set. The position is
 * written once the car is first grounded, then again each time it has moved more than 50 units
 * from the last recorded point.
 */
using UnityEngine;
using System.IO;
using System.Globalization;
public class pointcreate : MonoBehaviour {
	public static Vector3[] puntos;
	public Transform player;
	public Transform puntoT;
	public bool createpoints=false;
	Vector3 oldpos;
	StreamWriter sw;
	bool inizializado = false;
	int pn=0;
	// Use this for initialization
	void Start () {
		if(createpoints){
			// Overwrites Assets/Resources/<level>_Puntos.txt, and the file is closed on quit or
			// destroy.
			sw = new StreamWriter("Assets/Resources/"+Application.loadedLevelName+"_Puntos.txt",false);
		}

	
	}
	
	// Update is called once per frame
	void Update (){
		if(createpoints){
			if(inizializado == false && GetComponent<PlayerCar>().IsGrounded == true){
				inizializado = true;
				Debug.Log("INIZIALIZADO"+ player.position);
				oldpos = player.position;
				addpoint(player.position);
			}
			if(inizializado == true && Vector3.Distance(player.position,oldpos) > 50){
				addpoint(player.position);
				oldpos =player.position;
			}	
		}
	}
	void savepoints(){
		
	}
	void addpoint(Vector3 pos){
		if(createpoints){
			// A newline goes before every point after the first, so each line holds one x,y,z with
			// no trailing newline. Invariant culture keeps decimal points from clashing with the
			// commas.
			if(pn == 0){
				pn++;
				sw.Write(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", pos.x, pos.y, pos.z));
			}else{
				sw.Write(string.Format(CultureInfo.InvariantCulture, "\n{0},{1},{2}", pos.x, pos.y, pos.z));
			}
		}
	}

	void OnApplicationQuit()
	{
		if(createpoints){
			sw.Close();  
		}
	}
	// Leaving the level without quitting closes the file too.
	void OnDestroy () { OnApplicationQuit (); }
}
