// Does the Unity player's part: builds the scenes in code, as the scene files would hold them, runs
// the frames, and delivers the player's taps and the physics messages.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	public static GameObject pauseMenu;

	public static void Main () {
		// Order matters: a scene's position here is its Application.loadedLevel, so menu is 0,
		// loading 1, level1 2 and level2 3, which matches numeroLevel1 = 2 in Menu.
		Engine.scenes = new[] { "menu", "loading", "level1", "level2" };
		Engine.build = Build;
		Application.LoadLevel ("menu");
		ShowMenu ();
		System.Console.WriteLine ("tap level1");
		Find<LevelButton> ().First (b => b.OpenLevel == "level1").openLevel ();
		// A requested scene is built only at the next frame, so a hop through the loading scene
		// takes two frames: one for loading, whose Start asks for GameManager.levelnum, and one
		// for the level.
		Frames (2);
		Race ();
		System.Console.WriteLine ("tap continue");
		// Level set continueButton to the finish menu's button for number + 1; GetComponent finds
		// it even while FinishMenu is inactive.
		GameManager.gamemanager.continueButton.GetComponent<LevelButton> ().openLevel ();
		Frames (2);
		Race ();
		System.Console.WriteLine ("the game starts again");
		// Loading a scene clears the scene objects but not statics, so PlayerPrefs, Admob.banner
		// and funcionesUI.showmenu carry over into this second menu.
		Application.LoadLevel ("menu");
		ShowMenu ();
		System.Console.WriteLine ("quit");
		Application.Quit ();
	}

	/// <summary>
	/// Engine.build calls this once per load with the scene's name; any name other than menu and
	/// loading is taken as a level.
	/// </summary>
	public static void Build (string scene) {
		if (scene == "menu") {
			Menu ();
		} else if (scene == "loading") {
			new GameObject ("Loading").AddComponent<Loading> ();
		} else {
			Level (scene);
		}
	}

	public static void Menu () {
		Admob admob = new GameObject ("Admob").AddComponent<Admob> ();
		admob.bannerId = "banner-unit-id";
		admob.admobId = "interstitial-unit-id";
		new GameObject ("GoogleAnalytics").AddComponent<GoogleAnalyticsV3> ();
		new GameObject ("ComienzoDeNiveles").AddComponent<ComienzoDeNiveles> ().numeroLevel1 = 2;
		funcionesUI ui = new GameObject ("UI").AddComponent<funcionesUI> ();
		ui.moregamesLink = "https://example.com/more-games";
		ui.levelMenu = new GameObject ("LevelMenu");
		// The menu starts inactive, so its buttons neither start nor show up in Find until
		// ShowMenu switches it on.
		ui.levelMenu.SetActive (false);
		LevelButton (ui.levelMenu, 1, string.Empty);
		LevelButton (ui.levelMenu, 2, "level1");
		GameObject code = new GameObject ("Code");
		code.AddComponent<InputField> ();
		code.AddComponent<unlockall> ();
		new GameObject ("EraseData").AddComponent<EraseData> ();
	}

	public static GameManager Level (string scene) {
		// The digits after the five letters of level give the number, so level2 gives 2; a shorter
		// name or a non-numeric ending throws.
		int number = int.Parse (scene.Substring (5));
		GameManager gm = new GameObject ("GameManager").AddComponent<GameManager> ();
		if (number == 1) {
			// When ModoDeJuego is race, Race passes only the checkpoints numbered above startPoint
			// up to finishPoint, which is 2 to 9 here.
			gm.startPoint = 1;
			gm.finishPoint = 9;
		} else {
			gm.ModoDeJuego = GameManager.levelMode.circuit;
			gm.laps = 2;
		}
		// A circuit's cars and finish line stand where the scene puts them: at its first point.
		Vector3 start = number == 1 ? Vector3.zero : new Vector3 (200, 0, 100);
		// The checkpoint prefab waits under an inactive holder, out of play, as an asset would.
		GameObject prefabs = new GameObject ("Prefabs");
		// Under the inactive holder, the checkpoint's punto neither starts nor updates and Find
		// skips it; an Instantiate copy comes out active, because the copy's parent is cleared.
		prefabs.SetActive (false);
		GameObject checkpoint = Child (prefabs.transform, "Checkpoint");
		checkpoint.AddComponent<punto> ();
		checkpoint.AddComponent<Collider> ();
		gm.puntoT = checkpoint.transform;
		gm.meta = new GameObject ("Meta");
		gm.meta.transform.position = start;
		gm.meta.AddComponent<Goal> ();
		gm.meta.AddComponent<Collider> ();
		gm.FinishMenu = new GameObject ("FinishMenu");
		gm.textoFinal = Child (gm.FinishMenu.transform, "TextoFinal").AddComponent<Text> ();
		// The continue button opens the next level and requires the current one: level1 gives a
		// level2 button that requires level1.
		gm.continueButton = LevelButton (gm.FinishMenu, number + 1, scene).GetComponent<Button> ();
		// Deactivated only after the button is added, so the button's Start waits until the finish
		// menu is shown.
		gm.FinishMenu.SetActive (false);
		gm.Negro = new GameObject ("Negro").AddComponent<Image> ();
		GameObject progress = new GameObject ("Progress");
		gm.progressText = progress.AddComponent<Text> ();
		progress.AddComponent<porciento> ().textoTitulo = Child (progress.transform, "Title").AddComponent<Text> ();
		GameObject cars = new GameObject ("_Cars");
		cars.transform.position = start;
		Car (cars.transform, "Player", 0).Human = true;
		Car (cars.transform, "Rival", 6);
		GameObject clock = new GameObject ("Clock");
		clock.AddComponent<Text> ();
		clock.AddComponent<Cronometro> ();
		pauseMenu = new GameObject ("PauseMenu");
		pauseMenu.AddComponent<Pause> ();
		pauseMenu.SetActive (false);
		GameObject minimap = new GameObject ("Minimap");
		minimap.AddComponent<LineRenderer> ();
		minimap.AddComponent<Minimap> ().autoFile = true;
		return gm;
	}

	static GameObject Child (Transform parent, string name) {
		GameObject child = new GameObject (name);
		child.transform.SetParent (parent);
		return child;
	}

	static LevelButton LevelButton (GameObject menu, int number, string required) {
		GameObject button = Child (menu.transform, "level" + number);
		button.AddComponent<Button> ();
		LevelButton levelButton = button.AddComponent<LevelButton> ();
		levelButton.OpenLevel = button.name;
		levelButton.numeroDeNivel = number;
		levelButton.RequiredLevel = required;
		return levelButton;
	}

	static PlayerCar Car (Transform cars, string name, float x) {
		GameObject car = Child (cars, name);
		// This is needed after SetParent, which keeps the world origin: under _Cars at (200, 0,
		// 100) a car would sit at local (-200, 0, -100). This line puts Player at world (200, 0,
		// 100) and Rival at (206, 0, 100).
		car.transform.localPosition = new Vector3 (x, 0, 0);
		car.AddComponent<Collider> ();
		foreach (Vector3 at in new[] { new Vector3 (-1, 0, 1.5f), new Vector3 (1, 0, 1.5f), new Vector3 (-1, 0, -1.5f), new Vector3 (1, 0, -1.5f) }) {
			GameObject wheel = Child (car.transform, "Wheel");
			wheel.transform.localPosition = at;
			wheel.AddComponent<Gomas> ().frente = at.z > 0;
		}
		return car.AddComponent<PlayerCar> ();
	}

	public static T[] Find<T> () where T : Object {
		return (T[])Object.FindObjectsOfType (typeof (T));
	}

	public static void Frames (int count) {
		for (int i = 0; i < count; i++) {
			Engine.Frame ();
		}
	}

	/// <summary>A car drives through a checkpoint or the finish line.</summary>
	public static void Pass (Component gate, PlayerCar car) {
		// Every MonoBehaviour on the gate's object that has OnTriggerEnter gets the car's
		// collider; the frame that follows lets the Updates react.
		gate.gameObject.SendMessage ("OnTriggerEnter", car.GetComponent<Collider> ());
		Engine.Frame ();
	}

	static void ShowMenu () {
		Frames (2);
		System.Console.WriteLine ("tap play");
		// Switching the level menu on stands in for the play tap; the next frame starts its
		// buttons before their state is printed.
		Find<funcionesUI> ()[0].levelMenu.SetActive (true);
		Engine.Frame ();
		foreach (LevelButton b in Find<LevelButton> ()) {
			System.Console.WriteLine ("menu: " + b.OpenLevel + (b.GetComponent<Button> ().interactable ? " open" : " locked"));
		}
	}

	static void Race () {
		GameManager gm = GameManager.gamemanager;
		PlayerCar player = GameManager.cars.First (c => c.Human), rival = GameManager.cars.First (c => !c.Human);
		punto[] checkpoints = Find<punto> ().OrderBy (p => p.mypunto).ToArray ();
		Text hud = gm.progressText, title = hud.GetComponent<porciento> ().textoTitulo;
		System.Console.WriteLine (Application.loadedLevelName + ": " + checkpoints.Length + " checkpoints, cars at " + player.transform.position + " and " + rival.transform.position + ", finish at " + gm.meta.transform.position);
		foreach (PlayerCar car in GameManager.cars) {
			// Stands in for the landing contact, since PlayerCar sets IsGrounded in
			// OnCollisionEnter.
			car.gameObject.SendMessage ("OnCollisionEnter", new Collision ());
		}
		Engine.Frame ();
		System.Console.WriteLine ("the cars land; black overlay shown: " + gm.Negro.gameObject.activeSelf);
		// Cars and the clock stay still while GameManager.count is above zero, so frames run until
		// the countdown ends.
		while (GameManager.count > 0) {
			Engine.Frame ();
		}
		gm.sethorizontal (-0.5f);
		gm.setvertical (1);
		// At 0.02 s per frame, ten frames are 0.2 s of game time.
		Frames (10);
		Transform wheel = Find<Gomas> ().First (g => g.frente && g.GetComponentInParent<PlayerCar> () == player).transform;
		System.Console.WriteLine ("go! the player steers: car at " + player.transform.position + ", heading " + player.transform.localEulerAngles.y.ToString ("0") + ", front wheel turned to " + wheel.parent.localEulerAngles.y.ToString ("0") + ", spun to " + wheel.localEulerAngles.x.ToString ("0"));
		gm.sethorizontal (0);
		int laps = gm.ModoDeJuego == GameManager.levelMode.circuit ? gm.laps : 1;
		for (int lap = 1; lap <= laps; lap++) {
			// Race mode takes the checkpoints numbered above startPoint up to finishPoint. Circuit
			// mode drives from the second checkpoint round to the first, so with mypunto 0 to 3
			// the order is 1, 2, 3, 0.
			foreach (punto checkpoint in gm.ModoDeJuego == GameManager.levelMode.race ? checkpoints.Where (p => p.mypunto > gm.startPoint && p.mypunto <= gm.finishPoint) : checkpoints.Skip (1).Append (checkpoints[0])) {
				// Each gate comes after 25 frames, or 0.5 s, of driving.
				Frames (25);
				Pass (checkpoint, rival);
				Pass (checkpoint, player);
				// The HUD line prints only at checkpoints whose number is a multiple of 4.
				if (checkpoint.mypunto % 4 == 0) {
					System.Console.WriteLine ("HUD: " + title.text + " " + hud.text + ", position " + GameManager.playerposicion + ", time " + Cronometro.tiempo.ToString ("0.00"));
				}
			}
			Pass (gm.meta.transform, rival);
			Pass (gm.meta.transform, player);
		}
		// The defaults, 100 and float.MaxValue, show when no best position or time has been saved
		// under the level's name.
		System.Console.WriteLine (gm.textoFinal.text + " (position " + player.position + "); best position " + PlayerPrefs.GetInt (Application.loadedLevelName, 100) + ", best time " + PlayerPrefs.GetFloat (Application.loadedLevelName + "Time", float.MaxValue).ToString ("0.00") + ", banner shown: " + Admob.banner.shown + ", continue " + (gm.continueButton.interactable ? "on" : "off"));
	}
}
