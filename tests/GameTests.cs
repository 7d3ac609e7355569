/*
 * Plays the game end to end through the engine's frame loop and checks its rules for level layout,
 * checkpoints, laps, finishing, HUD, clock, pause, driving, settings, menus and the track tools.
 * The constructor resets static values the tests change and loads the menu scene, so a test does
 * not inherit state from the one before. Level loads a scene through a one-shot build hook, which
 * lets a test change the GameManager before the level starts, and returns the static GameManager.
 * Tests then advance time with Engine.Frame or Program.Frames, simulate trigger crossings with
 * Program.Pass, and read results from static fields, PlayerPrefs and scene objects.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each test starts the game at its menu, as the player does, and goes on from there.
public class GameTests {
	/// <summary>
	/// xUnit builds a new instance for each test, so this constructor runs before every test.
	/// </summary>
	public GameTests () {
		PlayerPrefs.DeleteAll ();
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Time.timeScale = 1;
		unlockall.unlocked = false;
		funcionesUI.showmenu = false;
		GameManager.playerLap = 1;
		PlayerCar.horizontalS = PlayerCar.verticalS = 0;
		// One test changes the working directory, so it is restored here before relative paths are
		// resolved.
		Directory.SetCurrentDirectory (AppContext.BaseDirectory);
		// Levels look for their points file under this folder; a test that points it at an empty
		// folder gets the edit-mode straight track instead.
		Application.dataPath = Path.GetFullPath ("Assets");
		Engine.scenes = new[] { "menu", "loading", "level1", "level2" };
		// A test may replace the build hook, so the default is put back before the menu loads.
		Engine.build = Program.Build;
		Application.LoadLevel ("menu");
		// The load takes effect on the next frame, so one frame runs here.
		Engine.Frame ();
	}

	/// <summary>
	/// The hook puts Program.Build back before doing anything, so later loads in the same test,
	/// such as a restart, build normally. The adjust callback runs right after the level's objects
	/// are built, and the test with startPoint and finishPoint set to 0 shows that the level's
	/// placement sees the changed values.
	/// </summary>
	static GameManager Level (string scene, Action<GameManager> adjust = null) {
		Engine.build = s => {
			Engine.build = Program.Build;
			GameManager gm = Program.Level (s);
			adjust?.Invoke (gm);
		};
		Application.LoadLevel (scene);
		Engine.Frame ();
		return GameManager.gamemanager;
	}

	/// <summary>
	/// After a car finishes, its Human flag is cleared, so this lookup can fail or pick another
	/// car; tests keep the car in a local before the finish.
	/// </summary>
	static PlayerCar Player { get { return GameManager.cars.First (c => c.Human); } }
	static PlayerCar Rival { get { return GameManager.cars.First (c => !c.Human); } }

	/// <summary>
	/// Fails with an exception if no checkpoint has the requested number.
	/// </summary>
	static punto Checkpoint (int point) {
		return Program.Find<punto> ().First (p => p.mypunto == point);
	}

	/// <summary>
	/// Advances one frame at a time until the start countdown reaches zero or below.
	/// </summary>
	static void Countdown () {
		while (GameManager.count > 0) {
			Engine.Frame ();
		}
	}

	/// <summary>
	/// Compares the unit forward vector with the unit direction to the target, so the distance from
	/// the target does not matter.
	/// </summary>
	static void AssertFacing (Transform t, Vector3 target) {
		Assert.True (Vector3.Distance (t.forward, (target - t.position).normalized) < 0.001f);
	}

	static LevelButton Button (string level) {
		// Runs a frame so the menu has started, shows the level menu, then runs another frame so
		// the level buttons start and read the saved progress.
		Engine.Frame ();
		Program.Find<funcionesUI> ()[0].levelMenu.SetActive (true);
		Engine.Frame ();
		return Program.Find<LevelButton> ().First (b => b.OpenLevel == level);
	}

	// 1. Level start
	[Fact]
	public void LevelStartPlacesCheckpointsCarsAndFinishAndShowsTheInterstitial () {
		// The interstitial is captured before loading, because the level is expected to show it
		// and then replace it with a new ad that is loaded but not yet shown.
		GoogleMobileAds.Api.InterstitialAd shownAd = Admob.interstitial;
		// The banner is shown beforehand so the test can check that starting a level hides it.
		Admob.banner.Show ();
		GameManager gm = Level ("level1");
		Vector3[] p = PlayerCar.puntos;
		// Level1 has eleven checkpoints, numbered 1 to 11, and each one sits at the track point
		// with its own number.
		Assert.Equal (Enumerable.Range (1, 11), Program.Find<punto> ().Select (c => c.mypunto).OrderBy (i => i));
		Assert.All (Program.Find<punto> (), c => Assert.Equal (p[c.mypunto], c.transform.position));
		Transform cars = GameObject.Find ("_Cars").transform;
		Assert.Equal (p[1], cars.position);
		// With the default start point the cars stand at point 1 and face point 3.
		AssertFacing (cars, p[3]);
		Assert.Equal (p[9], gm.meta.transform.position);
		// The finish sits at point 9 and faces back toward point 8.
		AssertFacing (gm.meta.transform, p[8]);
		Assert.True (shownAd.shown);
		Assert.True (Admob.interstitial.IsLoaded () && !Admob.interstitial.shown);
		Assert.False (Admob.banner.shown);
		// Negro must stay active through the first frames and hide only after a car reports a
		// collision.
		Program.Frames (3);
		Assert.True (gm.Negro.gameObject.activeSelf);
		GameManager.cars[0].gameObject.SendMessage ("OnCollisionEnter", new Collision ());
		Engine.Frame ();
		Assert.False (gm.Negro.gameObject.activeSelf);
	}

	[Fact]
	public void StartPointZeroLeavesTheCarsAndFinishPointZeroIsTheLastPoint () {
		// A start point of 0 leaves the cars where the scene placed them, and a finish point of 0
		// is replaced by the last point index, 11 on this track.
		GameManager gm = Level ("level1", g => g.startPoint = g.finishPoint = 0);
		Vector3[] p = PlayerCar.puntos;
		Assert.Equal (Vector3.zero, GameObject.Find ("_Cars").transform.position);
		Assert.Equal (11, gm.finishPoint);
		Assert.Equal (p[11], gm.meta.transform.position);
		AssertFacing (gm.meta.transform, p[10]);
	}

	[Fact]
	public void WithoutAPointsFileTheLevelIsAStraightLineInEditMode () {
		// An empty temporary folder means there is no points file, which puts the level into edit
		// mode.
		Application.dataPath = Directory.CreateTempSubdirectory ().FullName;
		GameManager gm = Level ("level1", g => {
			// The minimap is turned off before the level starts in this case.
			Program.Find<Minimap> ()[0].gameObject.SetActive (false);
			g.finishPoint = 0;
		});
		Assert.True (gm.editmode);
		Assert.Equal (301, PlayerCar.puntos.Length);
		// The generated points lie 50 apart along x: 299 × 50 = 14950. The last of the 301 points
		// stays at zero, and the finish sits on point 299 rather than on it.
		Assert.Equal (new Vector3 (14950, 0, 0), PlayerCar.puntos[299]);
		Assert.Equal (Vector3.zero, PlayerCar.puntos[300]);
		Assert.Equal (PlayerCar.puntos[299], gm.meta.transform.position);
	}

	// 2. Checkpoints
	[Fact]
	public void CheckpointsMoveTheTargetAndRankTheCarsByArrival () {
		Level ("level1");
		// The rival reaches checkpoint 2 first, so it ranks first even though both cars have
		// passed the same checkpoint.
		Program.Pass (Checkpoint (2), Rival);
		Program.Pass (Checkpoint (2), Player);
		Assert.Equal (3, Rival.point);
		// The new target's x may differ from point 3 by up to 10, while its z matches exactly.
		Assert.True (Math.Abs (Rival.pointv3.x - PlayerCar.puntos[3].x) <= 10);
		Assert.Equal (PlayerCar.puntos[3].z, Rival.pointv3.z);
		Assert.Equal ((1, 2), (Rival.position, Player.position));
		Program.Pass (Checkpoint (3), Player);
		Program.Pass (Checkpoint (3), Rival);
		Assert.Equal ((2, 1), (Rival.position, Player.position));
		Program.Pass (Checkpoint (4), Rival);
		Assert.Equal (2, Player.position);
		// Passing checkpoint 10 wraps the target around to point 0 on this eleven-point track.
		Program.Pass (Checkpoint (10), Player);
		Assert.Equal (0, Player.point);
		Assert.True (Math.Abs (Player.pointv3.x - PlayerCar.puntos[0].x) <= 10);
		// On the next lap the rival passes a point first that the player passed first before.
		Program.Pass (Checkpoint (10), Rival);
		Program.Pass (Checkpoint (2), Rival);
		Assert.Equal ((1, 2), (Rival.position, Player.position));
	}

	[Fact]
	public void ACarDrivingBackThroughThreeCheckpointsIsResetTenPointsAhead () {
		Level ("level1");
		// The test track's points are loaded so the reset position can be checked against
		// TestScene.puntos.
		TestScene.setpoints ();
		PlayerCar car = Player;
		foreach (int i in new[] { 1, 2, 3, 4, 5, 4 }) {
			Program.Pass (Checkpoint (i), car);
		}
		// After reaching 5, going back through 4 counts one wrong-way step.
		Assert.Equal (1, car.wrongway);
		Program.Pass (Checkpoint (6), car);
		// A forward pass clears the count and sets the target to 7, one past checkpoint 6.
		Assert.Equal ((0, 7), (car.wrongway, car.point));
		Program.Pass (Checkpoint (6), car);
		Program.Pass (Checkpoint (5), car);
		Assert.Equal (2, car.wrongway);
		Program.Pass (Checkpoint (4), car);
		// The third backward checkpoint (6, 5, 4) triggers the reset: the target jumps from 7 to
		// 17, and the car is moved onto point 17 facing point 18.
		Assert.Equal ((0, 17), (car.wrongway, car.point));
		Assert.True (TestScene.puntos[17] == car.transform.position);
		AssertFacing (car.transform, TestScene.puntos[18]);
	}

	// 3. Laps, on the test track: its 39 points make fifths of 7.
	[Fact]
	public void ALapCountsOnlyAfterBothCheckpointsInOrder () {
		GameManager gm = Level ("level2");
		TestScene.setpoints ();
		PlayerCar car = Player;
		// A single gate is renumbered before each pass, so any checkpoint number can be crossed in
		// any order.
		punto gate = new GameObject ("Gate").AddComponent<punto> ();
		Action<int> pass = i => {
			gate.mypunto = i;
			Program.Pass (gate, car);
		};
		pass (0);
		pass (25);
		// Crossing 25 before 10 does not count, so the checkpoint stays at 0.
		Assert.Equal ((1, 0), (car.lap, car.checkpoint));
		pass (10);
		pass (0);
		// After 10, crossing 0 moves the checkpoint to 1. On this circuit the finish is at point
		// 0, so the lap needs 25 as well before it counts.
		Assert.Equal ((1, 1), (car.lap, car.checkpoint));
		pass (25);
		Assert.Equal (2, car.checkpoint);
		Assert.Equal (TestScene.puntos[0], gm.meta.transform.position);
		AssertFacing (gm.meta.transform, TestScene.puntos[1]);
		pass (0);
		// Only after 10 and then 25 does crossing 0 start lap 2, reset the checkpoint and copy the
		// lap to the static playerLap.
		Assert.Equal ((2, 0, 2), (car.lap, car.checkpoint, GameManager.playerLap));
	}

	// 4. Finish
	[Fact]
	public void WinningARaceSavesTheBestPositionAndTime () {
		GameManager gm = Level ("level1");
		Countdown ();
		// The frames after the countdown give the clock a value above 1 second, which is checked
		// below.
		Program.Frames (50);
		for (int i = 2; i <= 9; i++) {
			Program.Pass (Checkpoint (i), Rival);
			// The player stops at 7, so it has not yet passed 8 when it first reaches the finish.
			if (i < 8) Program.Pass (Checkpoint (i), Player);
		}
		Program.Pass (gm.meta.transform, Player);
		// Reaching the finish without having passed checkpoint 8 neither finishes the race nor
		// opens the finish menu.
		Assert.False (Player.finished || gm.FinishMenu.activeSelf);
		Program.Pass (Checkpoint (8), Player);
		PlayerCar car = Player;
		Program.Pass (gm.meta.transform, car);
		Assert.True (car.finished && gm.FinishMenu.activeSelf && gm.continueButton.interactable && Admob.banner.shown);
		Assert.Equal ("You Win", gm.textoFinal.text);
		// The rival arrived first, so the player's best position saved under the level name is 2;
		// with the default lowest winning place, second place still counts as a win.
		Assert.Equal (2, PlayerPrefs.GetInt ("level1", 0));
		Assert.Equal (Cronometro.tiempo, PlayerPrefs.GetFloat ("level1Time", 0));
		Assert.True (Cronometro.tiempo > 1);
		// Finishing clears Human, so from here on the car no longer takes the player's input.
		Assert.False (car.Human);
	}

	[Fact]
	public void AWinKeepsABetterSavedBest () {
		PlayerPrefs.SetInt ("level1", 1);
		PlayerPrefs.SetFloat ("level1Time", 0.5f);
		GameManager gm = Level ("level1");
		Countdown ();
		Program.Frames (50);
		// Setting the target point directly skips the checkpoint run; 9 is the point this check
		// needs before the finish counts.
		Player.point = 9;
		Player.position = 2;
		Program.Pass (gm.meta.transform, Player);
		Assert.Equal ("You Win", gm.textoFinal.text);
		// The saved first place and 0.5 s beat this second place and longer time, so both are
		// kept.
		Assert.Equal ((1, 0.5f), (PlayerPrefs.GetInt ("level1", 0), PlayerPrefs.GetFloat ("level1Time", 0)));
	}

	[Fact]
	public void FinishingPastTheLowestWinningPlaceLoses () {
		// With the lowest winning place set to 1, finishing second loses.
		GameManager gm = Level ("level1", g => g.posicionMinima = 1);
		// With no banner, the finish path has to work without one.
		Admob.banner = null;
		PlayerCar car = Player;
		car.point = 9;
		car.position = 2;
		Program.Pass (gm.meta.transform, car);
		Assert.Equal ("You lose", gm.textoFinal.text);
		Assert.False (gm.continueButton.interactable || car.Human || GameManager.finish);
		// The fallback values come back, so nothing was saved for this level.
		Assert.Equal ((100, float.MaxValue), (PlayerPrefs.GetInt ("level1", 100), PlayerPrefs.GetFloat ("level1Time", float.MaxValue)));
	}

	[Fact]
	public void ACircuitFinishesPastTheLastLapInOrderOfArrival () {
		GameManager gm = Level ("level2");
		Admob.banner = null;
		PlayerCar player = Player, rival = Rival;
		player.lap = 2;
		// On lap 2 the finish line does not end the circuit race.
		Program.Pass (gm.meta.transform, player);
		Assert.False (player.finished);
		player.lap = rival.lap = 3;
		Program.Pass (gm.meta.transform, rival);
		Program.Pass (gm.meta.transform, player);
		Assert.True (player.finished && rival.finished);
		// Positions follow arrival at the finish: the rival crossed first.
		Assert.Equal ((1, 2), (rival.position, player.position));
		Assert.Equal ("You Win", gm.textoFinal.text);
		Assert.Equal (2, PlayerPrefs.GetInt ("level2", 0));
	}

	// 5. HUD
	[Fact]
	public void TheHudShowsProgressInARace () {
		GameManager gm = Level ("level1");
		Program.Pass (Checkpoint (5), Player);
		Program.Frames (30);
		Assert.Equal ("Progress", gm.progressText.GetComponent<porciento> ().textoTitulo.text);
		// Passing checkpoint 5 is shown as 50% progress once the HUD has run some frames.
		Assert.Equal ("50%", gm.progressText.text);
	}

	[Fact]
	public void TheHudShowsLapsInACircuitNeverPastTheLast () {
		GameManager gm = Level ("level2");
		Program.Frames (30);
		Assert.Equal ("Lap", gm.progressText.GetComponent<porciento> ().textoTitulo.text);
		Assert.Equal ("1/2", gm.progressText.text);
		GameManager.playerLap = 3;
		Engine.Frame ();
		// The lap shown is capped at the lap count: playerLap 3 shows as 2/2.
		Assert.Equal ("2/2", gm.progressText.text);
	}

	// 6. Race clock
	[Fact]
	public void TheClockRunsFromTheEndOfTheCountdownUntilTheWin () {
		GameManager gm = Level ("level1");
		Program.Frames (100);
		// The clock stays at zero while the countdown runs.
		Assert.Equal (0, Cronometro.tiempo);
		Countdown ();
		Program.Frames (50);
		// Fifty frames after the countdown the clock shows at least 0.98 s.
		Assert.True (Cronometro.tiempo >= 0.98f);
		Player.point = 9;
		Program.Pass (gm.meta.transform, Player);
		float won = Cronometro.tiempo;
		Program.Frames (10);
		// The clock stops at the win, and the time saved is the one shown at that moment.
		Assert.Equal (won, Cronometro.tiempo);
		Assert.Equal (won, PlayerPrefs.GetFloat ("level1Time", 0));
	}

	// 7. Pause
	[Fact]
	public void PauseStopsTimeShowsItsMenuAndResumes () {
		GameManager gm = Level ("level1");
		gm.showBanner (true);
		// The same call both pauses and resumes, depending on whether the menu is already open.
		gm.pause (Program.pauseMenu);
		Assert.Equal (0, Time.timeScale);
		Assert.True (Program.pauseMenu.activeSelf);
		gm.pause (Program.pauseMenu);
		Assert.Equal (1, Time.timeScale);
		// Resuming also hides the banner that was shown before the pause.
		Assert.False (Program.pauseMenu.activeSelf || Admob.banner.shown);
		Pause pause = Program.pauseMenu.GetComponent<Pause> ();
		// Pausar sets the paused state directly rather than toggling it.
		pause.Pausar (true);
		Assert.Equal (0, Time.timeScale);
		pause.Pausar (false);
		Assert.Equal (1, Time.timeScale);
	}

	// 8. Driving
	[Fact]
	public void CarsWaitForTheCountdownThenDriveAndSpinTheirWheels () {
		GameManager gm = Level ("level1", g => {
			// One wheel is marked as a motor wheel and another as mounted reversed, so the frame
			// below can check both kinds of wheel.
			Program.Find<Gomas> ()[1].motor = true;
			Program.Find<Gomas> ()[3].alrevez = true;
		});
		Gomas[] w = Program.Find<Gomas> ();
		PlayerCar player = Player, rival = Rival;
		gm.sethorizontal (-0.5f);
		gm.setvertical (1);
		Vector3 start = player.transform.position, rivalStart = rival.transform.position;
		Program.Frames (100);
		// Input given during the countdown must not move either car.
		Assert.Equal ((start, rivalStart), (player.transform.position, rival.transform.position));
		Countdown ();
		// The rival's target is set 60° off its heading and 200 units away, so its steering toward
		// the target can be measured.
		rival.pointv3 = rival.transform.position + Quaternion.AngleAxis (60, Vector3.up) * rival.transform.forward * 200;
		Func<float> offTarget = () => Vector3.Distance (rival.transform.forward, (rival.pointv3 - rival.transform.position).normalized);
		float wasOff = offTarget ();
		Vector3 at = player.transform.position;
		float heading = player.transform.localEulerAngles.y;
		Quaternion rear = w[2].transform.localRotation, reversed = w[3].transform.localRotation;
		Engine.Frame ();
		// In one frame the player moves about 1 unit, and with steering at -0.5 its heading drops
		// by 0.9°.
		Assert.Equal (1, Vector3.Distance (at, player.transform.position), 3);
		Assert.Equal (heading - 0.9f, player.transform.localEulerAngles.y, 2);
		Assert.Equal (50, (Quaternion.Inverse (rear) * w[2].transform.localRotation).eulerAngles.x, 2);
		// The reversed wheel spins by the same amount in the other direction: 310° is -50°,
		// against +50° for the normal wheel.
		Assert.Equal (310, (Quaternion.Inverse (reversed) * w[3].transform.localRotation).eulerAngles.x, 2);
		Assert.Equal (345, w[0].transform.parent.localEulerAngles.y, 2);
		// Both front wheel mounts are steered to 345°, that is -15°. The motor wheel's mount turns
		// about z, the other about y.
		Assert.Equal (345, w[1].transform.parent.localEulerAngles.z, 2);
		Program.Frames (10);
		// After ten frames the rival's heading is closer to its target than before.
		Assert.True (offTarget () < wasOff);
	}

	// 9. Settings
	[Fact]
	public void SettingsSetQualityMuteBannerMenuAndMoreGames () {
		GameManager gm = Level ("level1");
		// The quality level is truncated, not rounded: 2.9 gives 2.
		gm.setquality (2.9f);
		Assert.Equal (2, QualitySettings.GetQualityLevel ());
		bool mute = GameManager.mute;
		gm.muteF ();
		Assert.Equal (!mute, GameManager.mute);
		gm.showBanner (true);
		Assert.True (Admob.banner.shown);
		gm.showBanner (false);
		Assert.False (Admob.banner.shown);
		gm.moregames ();
		Assert.Equal ("https://example.com/more-games", Application.openedURL);
		Assert.Equal ("More Games Click/https://example.com/more-games/level1/0", GoogleAnalyticsV3.instance.lastEvent);
		// The flag set here makes the next menu load open straight on the level menu.
		gm.setshowmenu (true);
		Application.LoadLevel ("menu");
		Engine.Frame ();
		Assert.True (Program.Find<funcionesUI> ()[0].levelMenu.activeSelf);
	}

	// 10. Restart
	[Fact]
	public void RestartLoadsTheSameLevelAfresh () {
		GameManager gm = Level ("level1");
		Vector3[] points = PlayerCar.puntos;
		Countdown ();
		Program.Pass (Checkpoint (2), Player);
		gm.restart ();
		Engine.Frame ();
		Assert.Equal ("loading", Application.loadedLevelName);
		Engine.Frame ();
		Assert.Equal ("level1", Application.loadedLevelName);
		// The countdown started again from 5 and has run for exactly one frame.
		Assert.Equal (5 - Time.deltaTime, GameManager.count, 4);
		// The restarted level builds a new points array and new checkpoints, and the player's
		// target is back at 0.
		Assert.NotSame (points, PlayerCar.puntos);
		Assert.Equal (11, Program.Find<punto> ().Length);
		Assert.Equal (0, Player.point);
	}

	// 11. Level menu
	[Fact]
	public void ALevelOpensOnlyAfterTheOneBeforeIsWon () {
		Assert.True (Button ("level1").GetComponent<Button> ().interactable);
		Assert.False (Button ("level2").GetComponent<Button> ().interactable);
		// A saved best of 3 for level1 keeps level2 locked, and a 2 unlocks it.
		PlayerPrefs.SetInt ("level1", 3);
		Application.LoadLevel ("menu");
		Assert.False (Button ("level2").GetComponent<Button> ().interactable);
		PlayerPrefs.SetInt ("level1", 2);
		Application.LoadLevel ("menu");
		LevelButton level2 = Button ("level2");
		Assert.True (level2.GetComponent<Button> ().interactable);
		level2.openLevel ();
		// Opening a level sets the static level number before any scene changes.
		Assert.Equal (3, GameManager.levelnum);
		// The first frame loads the loading scene and the second loads the level, as the restart
		// test shows.
		Program.Frames (2);
		Assert.Equal ("level2", Application.loadedLevelName);
	}

	[Fact]
	public void OnlyTheCodeOpenallUnlocksEveryLevelAtOnce () {
		LevelButton level2 = Button ("level2");
		unlockall code = Program.Find<unlockall> ()[0];
		// The code must match exactly; with a space it unlocks nothing.
		code.unlock ("open all");
		Engine.Frame ();
		Assert.False (unlockall.unlocked || level2.GetComponent<Button> ().interactable);
		code.unlock ("openall");
		Engine.Frame ();
		Assert.True (level2.GetComponent<Button> ().interactable);
		// After unlocking, the code input is hidden and disabled.
		Assert.False (code.gameObject.activeSelf || code.GetComponent<InputField> ().interactable);
	}

	// 12. Erase data
	[Fact]
	public void ErasingDataLocksTheLevelsAgain () {
		PlayerPrefs.SetInt ("level1", 1);
		Application.LoadLevel ("menu");
		Assert.True (Button ("level2").GetComponent<Button> ().interactable);
		Program.Find<EraseData> ()[0].erasedata ();
		// Erasing deletes the saved key, so the fallback comes back.
		Assert.Equal (1000, PlayerPrefs.GetInt ("level1", 1000));
		Assert.False (Button ("level2").GetComponent<Button> ().interactable);
	}

	// 13. Minimap
	[Fact]
	public void TheMinimapDrawsTheTrackClosedAtItsFirstPoint () {
		Level ("level1");
		LineRenderer line = Program.Find<LineRenderer> ()[0];
		// The minimap line's y comes from a track point's z, and its z is 0.
		Assert.Equal (new Vector3 (150, 29.2f, 0), line.GetPosition (3));
		Assert.Equal (new Vector3 (550, 9.3f, 0), line.GetPosition (11));
		// Position 12 repeats position 0, which closes the loop drawn through the twelve points 0
		// to 11.
		Assert.Equal (line.GetPosition (0), line.GetPosition (12));
	}

	// 14. Track recorder
	[Fact]
	public void TheRecorderWritesAPointEveryFiftyUnitsAndTheLevelLoadsThem () {
		// Where a comma separates decimals, the file still holds points.
		CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone ();
		comma.NumberFormat.NumberDecimalSeparator = ",";
		comma.NumberFormat.NumberGroupSeparator = ".";
		// A culture with a decimal comma checks that the points file is written and read in a
		// fixed format whatever the culture is.
		CultureInfo.CurrentCulture = comma;
		string folder = Directory.CreateTempSubdirectory ().FullName;
		Directory.SetCurrentDirectory (folder);
		Directory.CreateDirectory ("Assets/Resources");
		Application.dataPath = Path.GetFullPath ("Assets");
		PlayerCar car = null;
		// The level is replaced by a single car carrying the recorder, with the countdown set to
		// 5.
		Engine.build = s => {
			GameManager.count = 5;
			car = new GameObject ("Car").AddComponent<PlayerCar> ();
			pointcreate recorder = car.gameObject.AddComponent<pointcreate> ();
			recorder.player = car.transform;
			recorder.createpoints = true;
		};
		Application.LoadLevel ("level1");
		Engine.Frame ();
		foreach (float x in new[] { 10f, 20, 40, 71, 100, 130 }) {
			car.transform.position = new Vector3 (x, 0, 1.5f);
			// The collision at x 20 comes before the first recorded point.
			if (x == 20) car.gameObject.SendMessage ("OnCollisionEnter", new Collision ());
			Engine.Frame ();
		}
		// The file is read only after quitting.
		Application.Quit ();
		// Each recorded point is at least 50 units past the one before: 71 is 51 past 20, 100 is
		// only 29 past 71 and is skipped, and 130 is 59 past 71. Lines use dots and commas
		// regardless of the culture and end without a trailing newline.
		Assert.Equal ("20,0,1.5\n71,0,1.5\n130,0,1.5", File.ReadAllText ("Assets/Resources/level1_Puntos.txt"));
		Level ("level1", g => g.startPoint = g.finishPoint = 0);
		Assert.Equal (new[] { new Vector3 (20, 0, 1.5f), new Vector3 (71, 0, 1.5f), new Vector3 (130, 0, 1.5f) }, PlayerCar.puntos);
		// On the minimap, the recorded point's z of 1.5 becomes the line's y.
		Assert.Equal (new Vector3 (71, 1.5f, 0), Program.Find<LineRenderer> ()[0].GetPosition (1));
	}

	// 15. Track image
	[Fact]
	public void TheImageGeneratorMakesARedStripAndSavesItAsPng () {
		Application.dataPath = Directory.CreateTempSubdirectory ().FullName;
		Directory.CreateDirectory (Application.dataPath + "/levels");
		ImageGenerator generator = new GameObject ("Image").AddComponent<ImageGenerator> ();
		RawImage image = generator.gameObject.AddComponent<RawImage> ();
		Engine.Frame ();
		Texture2D texture = (Texture2D)image.texture;
		// The texture is 2048 by 64 pixels with point filtering, and every pixel has only a red
		// channel between 0 and 1.
		Assert.Equal ((2048, 64, FilterMode.Point), (texture.width, texture.height, texture.filterMode));
		for (int y = 0; y < 64; y++) {
			for (int x = 0; x < 2048; x++) {
				Color c = texture.GetPixel (x, y);
				Assert.True (c.g == 0 && c.b == 0 && c.r >= 0 && c.r <= 1);
			}
		}
		generator.regenerate ();
		// After regenerating, the first pixel's red value is 0.5.
		Assert.Equal (0.5f, texture.GetPixel (0, 0).r, 0.01f);
		generator.setname ("track");
		generator.guardar ();
		byte[] png = File.ReadAllBytes (Application.dataPath + "/levels/track.png");
		Assert.Equal (new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 0, 0, 0x08, 0, 0, 0, 0, 0x40 }, png.Take (4).Concat (png.Skip (16).Take (8)));
	}

	// 16. Submesh
	[Fact]
	public void ASubmeshBecomesAMeshOfItsOwnVertices () {
		Mesh mesh = new Mesh ();
		mesh.vertices = Enumerable.Range (0, 6).Select (i => new Vector3 (i, 0, 0)).ToArray ();
		mesh.uv = Enumerable.Range (0, 6).Select (i => new Vector2 (i, i)).ToArray ();
		mesh.colors32 = Enumerable.Range (0, 6).Select (i => new Color32 ((byte)i, 0, 0, 255)).ToArray ();
		mesh.subMeshCount = 2;
		mesh.SetTriangles (new[] { 0, 1, 2 }, 0);
		mesh.SetTriangles (new[] { 5, 3, 4 }, 1);
		Mesh part = MeshCreationHelper.CreateMesh (mesh, 1);
		// Submesh 1 uses vertices 5, 3 and 4. They are copied in index order, so the new mesh's
		// vertices are 3, 4, 5, and uv and colors follow the same order.
		Assert.Equal (new[] { 3f, 4, 5 }, part.vertices.Select (v => v.x));
		Assert.Equal (new[] { 3f, 4, 5 }, part.uv.Select (v => v.y));
		Assert.Equal (new byte[] { 3, 4, 5 }, part.colors32.Select (c => c.r));
		// Old indices are renumbered to new ones: 5→2, 3→0, 4→1, which keeps the triangle's
		// winding.
		Assert.Equal (new[] { 2, 0, 1 }, part.triangles);
	}

	// 17. Gradient
	[Fact]
	public void TheGradientTintsVerticesByHeightWhileActive () {
		Gradient gradient = new GameObject ("Label").AddComponent<Gradient> ();
		var vertices = new[] { 5f, 0, 20 }.Select (y => new UIVertex { position = new Vector3 (0, y, 0) }).ToList ();
		gradient.ModifyVertices (vertices);
		// The values fit a linear scale from the lowest vertex (y 0) to the highest (y 20). 5 is a
		// quarter of the way, and a quarter of 255 truncates to 63.
		Assert.Equal (new byte[] { 63, 0, 255 }, vertices.Select (v => v.color.g));
		gradient.gameObject.SetActive (false);
		vertices[0] = new UIVertex { position = new Vector3 (0, 20, 0) };
		gradient.ModifyVertices (vertices);
		// While the object is inactive, ModifyVertices leaves the vertices alone, so the new
		// vertex keeps its default green of 0.
		Assert.Equal (0, vertices[0].color.g);
	}

	// 18. Tablet or phone
	[Fact]
	public void PartsShowOnlyOnTabletsOrOnlyOnPhones () {
		foreach (int height in new[] { 600, 640 }) {
			Screen.height = height;
			Screen.dpi = 200;
			tabletonly tablet = new GameObject ("Tablet").AddComponent<tabletonly> ();
			tabletonly phone = new GameObject ("Phone").AddComponent<tabletonly> ();
			phone.forTablet = false;
			Engine.Frame ();
			// At 200 dpi the cut-off lies between the two heights: 640 counts as a tablet and 600
			// as a phone. Each object is shown only on its own kind of device.
			Assert.Equal ((height > 620, height < 620), (tablet.gameObject.activeSelf, phone.gameObject.activeSelf));
		}
	}
}
