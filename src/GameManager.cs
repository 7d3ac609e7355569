/*
 * Runs one race scene: Start loads the track waypoints into the shared static PlayerCar.puntos,
 * spawns a marker at each point, and places the car group and the finish line. Start also
 * publishes this instance through the static gamemanager field. Each frame, Update fades the black
 * overlay, copies the human car's position into playerposicion and counts down count. Goal is
 * called when a car reaches the finish. It decides finishing, win or lose, and stores the best
 * position and time in PlayerPrefs, keyed by level name. Static fields outlive scene loads, so
 * OnLevelWasLoaded clears them, and getlevelpoints reloads only when puntos was cleared.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Globalization;

public class GameManager : MonoBehaviour {
	public enum gameMode{career,timetrial,singlerace};
	public enum levelMode{race,timeAttack,elimination,timeTrial,circuit};
	public Transform puntoT;
	public int laps=1;
	public int posicionMinima =3;
	/// <summary>
	/// Reset to 5 on every level load and lowered by the frame time in Update, so it keeps falling
	/// below zero unless other code stops reading it.
	/// </summary>
	public static float count=5;
	public int startPoint;
	public int finishPoint;
	public float worldSize=1;
	/// <summary>
	/// Scene name that restart and LevelButton.openLevel set before they load the "loading" scene.
	/// </summary>
	public static string level=string.Empty;
	public static Transform puntoTS;
	public static gameMode Mode;
	public levelMode ModoDeJuego;
	public static bool playing;
	public static bool finish;

	public static int playernum;
	public static int playerposicion;
	public static int playerLap=1;
	public static int playerpunto;
	public static bool mute;

	public GameObject meta;
	/// <summary>
	/// Next finishing place handed out in circuit mode: the first finisher gets 1, the next 2, and
	/// so on.
	/// </summary>
	private int finishpos=1;

	public GameObject FinishMenu;

	public Button continueButton;
	public Text textoFinal;

	public Text progressText;

	public static GameManager gamemanager;

	public static int levelnum;

	public Transform sun;

	public bool editmode;

	public Image Negro;
	bool faded;

	public static PlayerCar[] cars;



	void Start () {

		gamemanager = this;

		// Shows an interstitial that has already loaded, then destroys it and requests a new one
		// so a fresh ad can load for a later scene.
		if (Admob.interstitial!=null)
			if (Admob.interstitial.IsLoaded ()) {
				Admob.interstitial.Show ();
				if (Admob.interstitial!=null)
					Admob.interstitial.Destroy ();
				Admob.interstitial = new GoogleMobileAds.Api.InterstitialAd (Admob.admobIdS);
				Admob.interstitial.LoadAd (new GoogleMobileAds.Api.AdRequest.Builder().Build());
			}

		if (Negro!=null)
			Negro.color = Color.black;
		
		if (Admob.banner!=null)
			Admob.banner.Hide ();

		puntoTS = puntoT;


		cars = FindObjectsOfType (typeof(PlayerCar)) as PlayerCar[];
		playernum = cars.Length;

		getlevelpoints ();

		// Entries left at Vector3.zero come from lines without three fields and get no marker, so
		// a real waypoint at the origin is skipped too.
		for (int i=0; i<PlayerCar.puntos.Length; i++) {
			if (PlayerCar.puntos[i] != Vector3.zero)
			{
				Transform puntoobj = (Transform)Instantiate(puntoT, PlayerCar.puntos[i], new Quaternion());
				puntoobj.GetComponent<punto>().mypunto = i;
			}
		}
		// Moves the whole "_Cars" group to the chosen start waypoint, facing two points ahead, so
		// startPoint+2 must still be inside the array.
		if (startPoint>0) {
			GameObject go = GameObject.Find("_Cars");
			go.transform.position = PlayerCar.puntos[startPoint];
			go.transform.LookAt(PlayerCar.puntos[startPoint+2]);
		}
		if (ModoDeJuego == levelMode.race) {
			// A finishPoint of 0 means the last point, before the empty entry that a trailing
			// newline leaves. The line faces the point before it, so finishPoint must be at least 1.
			if (finishPoint == 0) finishPoint = PlayerCar.puntos.Length - (PlayerCar.puntos [PlayerCar.puntos.Length-1] == Vector3.zero ? 2 : 1);
			meta.transform.position = PlayerCar.puntos [finishPoint];
			meta.transform.LookAt (PlayerCar.puntos [finishPoint-1]);
		}
		else if (ModoDeJuego == levelMode.circuit) {
		}
	}

	/// <summary>
	/// Unlike Start, this faces the finish line toward the next waypoint, pt+1, so pt must not be
	/// the last index.
	/// </summary>
	public void setfinish(int pt){
		meta.transform.position = PlayerCar.puntos [pt];
		meta.transform.LookAt (PlayerCar.puntos [pt + 1]);
	}
	public void setautoquality(bool b){
		
	}
	public void showBanner(bool show){
		if (Admob.banner==null)return;
		if (show)
			Admob.banner.Show ();
		else
			Admob.banner.Hide ();
	}
	public void setshowmenu(bool on){
		funcionesUI.showmenu = on;
	}
	/// <summary>
	/// Toggles by the current timeScale: any running speed pauses, and a frozen game resumes at
	/// speed 1 and hides the banner.
	/// </summary>
	public void pause(GameObject ps){
		if (Time.timeScale > 0)
		{
			Time.timeScale = 0;
			ps.SetActive (true);
			if (!mute)
			{
			}
		}
		else
		{
			Time.timeScale = 1;
			ps.SetActive (false);
			showBanner(false);
			if (!mute)
			{
			}
		}
	}
	public void sethorizontal(float h){
		PlayerCar.horizontalS = h;
	}
	public void setvertical(float v){
		PlayerCar.verticalS = v;
	}
	public void muteF(){
		mute = !mute;
	}
	/// <summary>
	/// Floors a slider value to a quality index, e.g. 2.7 selects level 2.
	/// </summary>
	public void setquality(float q){
		QualitySettings.SetQualityLevel(Mathf.FloorToInt(q));
	}
	/// <summary>
	/// Saves the current scene's name and index into the statics, then goes through the loading
	/// scene to reload it.
	/// </summary>
	public void restart(){
		level = Application.loadedLevelName;
		levelnum = Application.loadedLevel;
		Application.LoadLevel ("loading");
		showBanner (false);
	}
	public void moregames(){
		Application.OpenURL (funcionesUI.moregamesUrl);
		GoogleAnalyticsV3.instance.LogEvent("More Games Click", funcionesUI.moregamesUrl, Application.loadedLevelName, 0);
	}
	/// <summary>
	/// Clearing PlayerCar.puntos here makes the next Start's getlevelpoints read the new level's
	/// waypoints instead of returning early with the old ones.
	/// </summary>
	void OnLevelWasLoaded(int level) {
		PlayerCar.puntos = null;
		puntoTS = null;
		GameManager.count = 5;
		GameManager.playing = false;
		GameManager.finish = false;
		GameManager.playernum = 0;
		GameManager.playerposicion = 0;
		GameManager.cars = null;
	}
	void Update () {


		// Once the first car touches the ground, the black overlay fades to transparent over half
		// a second.
		if (!faded) {
			if (Negro!=null)
			if (cars[0].IsGrounded)
			{
				Negro.CrossFadeAlpha(0,0.5f,false);
			}
		}
		// When the overlay's alpha is nearly zero, it is switched off so it stops drawing.
		if (Negro!=null)
		if (Negro.gameObject.activeSelf)
			if (Negro.canvasRenderer.GetAlpha()<=0.01f)
				Negro.gameObject.SetActive(false);

		// If more than one car is human, the last one in the array sets playerposicion.
		for(int i=0;i<cars.Length;i++){
			if(cars[i].Human){
				playerposicion = cars [i].position;
			}
		}

		count -= Time.deltaTime;
	}
	/// <summary>
	/// In race mode, a car finishes once its waypoint index has reached finishPoint. A human car
	/// wins when its position is at most posicionMinima, e.g. 3rd with posicionMinima 3. The best
	/// position defaults to 100 and the best time to float.MaxValue, so the first win always saves
	/// both. Setting Human to false stops Update from tracking the car and keeps this menu from
	/// opening again.
	/// </summary>
	public void Goal(PlayerCar pc){
		if (ModoDeJuego == levelMode.race) {
			if (pc.point >= finishPoint && !pc.finished) {
				pc.finished = true;
				if (pc.Human) {
					FinishMenu.SetActive (true);
					showBanner (true);
					if (pc.position <= posicionMinima) {
						continueButton.interactable = true;
						textoFinal.text = "You Win";
						finish = true;
						if (pc.position < PlayerPrefs.GetInt (Application.loadedLevelName, 100)) {
							PlayerPrefs.SetInt (Application.loadedLevelName, pc.position);
						}
						if (Cronometro.tiempo < PlayerPrefs.GetFloat (Application.loadedLevelName + "Time", float.MaxValue)) {
							PlayerPrefs.SetFloat (Application.loadedLevelName + "Time", Cronometro.tiempo);
						}
					} else {
						continueButton.interactable = false;
						textoFinal.text = "You lose";
					}
					pc.Human = false;
				}
			}
		} else if (ModoDeJuego == levelMode.circuit) {
			// In circuit mode, a car finishes when lap exceeds laps, e.g. with laps 1 when lap
			// reaches 2. Its position is then overwritten by the order of finishing.
			if (pc.lap > laps && !pc.finished) {
				pc.finished = true;
				pc.position = finishpos;
				finishpos++;
				if (pc.Human) {
					FinishMenu.SetActive (true);
					showBanner (true);
					if (pc.position <= posicionMinima) {
						continueButton.interactable = true;
						textoFinal.text = "You Win";
						finish = true;
						if (pc.position < PlayerPrefs.GetInt (Application.loadedLevelName, 100)) {
							PlayerPrefs.SetInt (Application.loadedLevelName, pc.position);
						}
						if (Cronometro.tiempo < PlayerPrefs.GetFloat (Application.loadedLevelName + "Time", float.MaxValue)) {
							PlayerPrefs.SetFloat (Application.loadedLevelName + "Time", Cronometro.tiempo);
						}
					} else {
						continueButton.interactable = false;
						textoFinal.text = "You lose";
					}
					pc.Human = false;
				}
			}
		}
	}
	/// <summary>
	/// Reads the TextAsset "&lt;level&gt;_Puntos", one "x,y,z" line per waypoint, parsed with
	/// invariant culture so a decimal point works under any locale. Lines with fewer than three
	/// fields stay Vector3.zero.
	/// </summary>
	public void getlevelpoints(){
		if (PlayerCar.puntos != null) {
			return;
		}
		string[] puntosarr;
		if (Resources.Load(Application.loadedLevelName + "_Puntos") != null)
		{
			TextAsset  textasset =  Resources.Load(Application.loadedLevelName + "_Puntos") as TextAsset ;
			puntosarr = textasset.text.Split('\n');
		}
		else
		{
			// With no resource, builds a straight track along x from 0 to 14950 in steps of 50.
			// That gives 300 points plus the empty entry after the final newline.
			editmode = true;
			string txt = string.Empty;
			for (int i = 0; i < 15000; i += 50) {
				txt += string.Empty + i + ",0,0\n";
			}
			puntosarr = txt.Split('\n');
			
		}


		PlayerCar.puntos = new Vector3[puntosarr.Length];
		Debug.Log(puntosarr.Length);
		for (int i=0; i<puntosarr.Length; i++) {
			string[] xyz = puntosarr[i].Split(',');
			if (xyz.Length > 2)
			{
				
				PlayerCar.puntos[i]  = new Vector3(
					float.Parse(xyz[0].Replace(",", string.Empty), CultureInfo.InvariantCulture),
					float.Parse(xyz[1].Replace(",", string.Empty), CultureInfo.InvariantCulture),
					float.Parse(xyz[2].Replace(",", string.Empty), CultureInfo.InvariantCulture)
					);
			}
		}
	}
}
