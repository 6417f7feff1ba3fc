/*
 * Drives the game's scripts through xUnit facts. Each fact builds a scene with Scenes or Play,
 * advances Engine.Frame with chosen frame lengths, then checks fields, which dialogs are showing,
 * PlayerPrefs or captured console lines. The engine's object list, PlayerPrefs and
 * SceneManager.requested are static, so the constructor resets them before every fact, and the
 * assembly attribute stops facts from running at the same time. Output swaps Console.Out while an
 * action runs, so log, ad, URL and scene-request lines can be compared in order. Play saves a car
 * index, builds Gameplay and runs one frame so Awake and Start have run.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Z;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>One test for each thing the game does, then the rules and branches those rest on.</summary>
public class GameTests
{
	/// <summary>
	/// xUnit makes a new instance for each fact, so this reset runs before every one.
	/// </summary>
	public GameTests ()
	{
		Engine.Clear ();
		PlayerPrefs.DeleteAll ();
		SceneManager.requested = null;
	}

	/// <summary>
	/// The finally block restores the console even when the action throws; empty entries are
	/// dropped, so blank lines never count toward the expected arrays.
	/// </summary>
	static string[] Output (Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ().Split (Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
	}

	static void ShowsFailDialog (Gameplay game, string score, string best)
	{
		Assert.True (game.levels.failDialouge.activeSelf);
		Assert.Equal (score, game.time._Currentscorefail.text);
		Assert.Equal (best, game.time._Maxscorefail.text);
	}

	/// <summary>
	/// One 0.1 s frame runs Awake, OnEnable and Start; the countdown is not running yet, since it
	/// waits for EnableGameTime.
	/// </summary>
	static Gameplay Play (int savedCar = 0)
	{
		PlayerPrefs.SetInt ("car", savedCar);
		Gameplay game = new Gameplay ();
		Engine.Frame (0.1f);
		return game;
	}

	[Fact]
	public void Start_PlaysTheSessionToTheTimeUsedDialogWithScore10 ()
	{
		// The line printed after parking must show score 10 with the time-used dialog as the only
		// one shown, and the interstitial must appear once time runs out.
		string[] log = Output (Program.Main);
		Assert.Contains (log, l => l.StartsWith ("-- Parked") && l.Contains ("score 10") && l.EndsWith ("shown: Time used dialog"));
		Assert.Contains ("AdMob interstitial shown", log);
	}

	[Fact]
	public void Splash_AsksForScene2 ()
	{
		Scenes.Splash ();
		Engine.Frame (0.02f);
		Assert.Equal ("2", SceneManager.requested);
	}

	[Fact]
	public void LinksAndExit_OpenTheirUrlsAndQuit ()
	{
		UIHelper ui = Scenes.Add<UIHelper> ("UI");
		string[] log = Output (() => {
			ui.RateUs ();
			ui.MoreApps ();
			ui.GooglePlus ();
			ui.FaceBook ();
			ui.Twitter ();
			ui.OpenUrl ("https://example.org/help");
			ui.ExitGame ();
		});
		// Log lines follow the call order; the three social links are checked only for their https
		// prefix.
		Assert.Equal ("Open URL: " + AdNetwork.APP_STORE_URL, log [0]);
		Assert.Equal ("Open URL: " + AdNetwork.MORE_APPS_URL, log [1]);
		Assert.All (log.Skip (2).Take (3), l => Assert.StartsWith ("Open URL: https://", l));
		Assert.Equal (new[] { "Open URL: https://example.org/help", "Application quit" }, log.Skip (5));
	}

	[Fact]
	public void SceneChange_TheHostLoadsTheSceneAskedFor ()
	{
		UIHelper ui = Scenes.Add<UIHelper> ("UI");
		// The index becomes the request "2", which LoadRequested builds as the car selection
		// scene.
		ui.loadLevel (2);
		levelselection selection = Assert.IsType<levelselection> (Scenes.LoadRequested ());
		selection.loadLevel ("Gameplay");
		Assert.IsType<Gameplay> (Scenes.LoadRequested ());
		// Nothing loads this request, so it stays pending and can be read back.
		ui.loadLevel ("Gameplay");
		Assert.Equal ("Gameplay", SceneManager.requested);
	}

	[Fact]
	public void Panels_ShowAndHideWithTheirNameLogged ()
	{
		UIHelper ui = Scenes.Add<UIHelper> ("UI");
		GameObject panel = Scenes.Hidden ("Pause panel");
		Assert.Equal (new[] { "Activating GameObject: Pause panel" }, Output (() => ui.setObjectActive (panel)));
		Assert.True (panel.activeSelf);
		Assert.Equal (new[] { "DeActivating GameObject: Pause panel" }, Output (() => ui.setActiveObjectFalse (panel)));
		Assert.False (panel.activeSelf);
	}

	[Fact]
	public void CarBrowser_NextAndPreviousWrapAndSaveTheCarShown ()
	{
		levelselection selection = Scenes.CarSelection ();
		// A third model is appended so wrap-around is checked over three entries; cars and
		// selection._car are the same array.
		GameObject[] cars = selection._car = selection._car.Append (new GameObject ("Third car model")).ToArray ();
		// Exactly the model at the given index is active, and the saved "car" equals that index.
		Action<int> shows = shown => {
			Assert.Equal (cars.Select ((c, i) => i == shown), cars.Select (c => c.activeSelf));
			Assert.Equal (shown, PlayerPrefs.GetInt ("car"));
		};
		Engine.Frame (0.1f);
		shows (0);
		selection.NextCar ();
		shows (1);
		// Previous from 0 wraps to the last model, 2; Next from 2 wraps back to 0.
		selection.PresviousCar ();
		shows (0);
		selection.PresviousCar ();
		shows (2);
		selection.NextCar ();
		shows (0);
	}

	[Fact]
	public void CarButtons_RallyWipesTheSavedKeysPoliceKeepsThem ()
	{
		// Starting at 0 shows that the first frame of the car buttons sets the time scale back to
		// 1.
		Time.timeScale = 0;
		UICarSelection buttons = Scenes.Add<UICarSelection> ("Car buttons");
		Engine.Frame (0.1f);
		Assert.Equal (1f, Time.timeScale);
		PlayerPrefs.SetInt (GameConstants.keyForLevel, 4);
		buttons.PoliceCar ();
		Assert.Equal (1, PlayerPrefs.GetInt ("car"));
		Assert.Equal (4, PlayerPrefs.GetInt (GameConstants.keyForLevel));
		buttons.RallyCar ();
		// The -1 default shows that "car" is stored as 0 rather than missing, while the level key
		// now reads 0, not 4.
		Assert.Equal (0, PlayerPrefs.GetInt ("car", -1));
		Assert.Equal (0, PlayerPrefs.GetInt (GameConstants.keyForLevel));
	}

	[Fact]
	public void CarInPlay_TheSavedCarIsCurrentAndTheCameraFollowsIt ()
	{
		Gameplay game = Play (1);
		VehicleControl car = game.cars.car [1];
		Assert.Same (car, game.cars.GetCurrentVehicle ());
		Assert.Same (car.transform, game.cars.MainCam.target);
		game.cars.ActivatedVehicleControl (false);
		Assert.False (car.activeControl);
		game.cars.SetCurrentVehicle (game.cars.car [0]);
		game.cars.ActivatedVehicleControl (true);
		Assert.True (game.cars.car [0].activeControl);
	}

	[Fact]
	public void CarInPlay_ASavedCarOutsideZeroToOneIsLoggedAndPicksNone ()
	{
		// A saved index of 2 is outside the two cars; the frame's only output is that number and
		// no vehicle becomes current.
		PlayerPrefs.SetInt ("car", 2);
		CarManager manager = Scenes.Add<CarManager> ("CarManager");
		Assert.Equal (new[] { "2" }, Output (() => Engine.Frame (0.1f)));
		Assert.Null (manager.GetCurrentVehicle ());
	}

	[Fact]
	public void LevelFlow_PlayOpensTheLevelsSpotsAndTheNextLevelHasTheTimeItShows ()
	{
		Gameplay game = Play ();
		Assert.Equal ("100", game.time.ObjectTime.text);
		Assert.True (game.levels.objective.activeSelf);
		// Without EnableGameTime, a second of frames leaves the countdown at its full 100.
		Engine.Frame (0.5f, 2);
		Assert.Equal (100f, game.time.levelTimeRemaining);

		game.ui.EnableGameTime ();
		// Two 0.5 s frames take 1 s off: 100 becomes 99, and only the first of the ten spots is
		// open.
		Engine.Frame (0.5f, 2);
		Assert.Equal (99f, game.time.levelTimeRemaining);
		Assert.Equal (new[] { true, false }, game.levels.levels.Take (2).Select (s => s.activeSelf));

		game.ui.DisableGameTime ();
		Engine.Frame (0.5f);
		Assert.Equal (99f, game.time.levelTimeRemaining);
		Assert.False (game.cars.car [0].activeControl);

		// The next level's time, 110, is shown first and becomes the countdown only when
		// EnableGameTime runs, which also opens two spots.
		game.ui.UpdateLevelinfo ();
		Assert.Equal ("110", game.time.ObjectTime.text);
		game.ui.EnableGameTime ();
		Assert.Equal (110f, game.time.levelTimeRemaining);
		Assert.Equal (2, game.levels.levels.Count (s => s.activeSelf));
		Assert.True (game.cars.car [0].activeControl);
	}

	[Fact]
	public void LevelFlow_ALevelAfterTheTenthShowsSuccessAndStopsTheCar ()
	{
		Gameplay game = Play ();
		// Level 10 is the last: activating the level after it shows success, takes control from
		// the car and sets levelNo back to 0.
		game.levels.levelNo = 10;
		game.levels.ActivateLevel ();
		Assert.True (game.levels.SuccessDialouge.activeSelf);
		Assert.False (game.cars.car [0].activeControl);
		Assert.Equal (0, game.levels.levelNo);
	}

	[Fact]
	public void Countdown_ShowsTimeLeftAndBarThenTimeUsedWhenStopped ()
	{
		Gameplay game = Play ();
		Assert.Equal (1, PlayerPrefs.GetInt (GameConstants.keyForLevel));
		game.ui.EnableGameTime ();
		// Four 0.5 s frames use 2 s, so 98 s remain; that reads "1:38:0" and the bar scale is 98 /
		// 100 = 0.98.
		Engine.Frame (0.5f, 4);
		Assert.Equal ("1:38:0", game.time.timeText.text);
		Assert.Equal (0.98f, game.time.timeBar.rectTransform.localScale.x, 4);

		game.ui.DisableGameTime ();
		Engine.Frame (0.5f);
		// After stopping, the time-used text shows the 2 s spent; AddTime(5) on the 98 left gives
		// 103, since a stopped countdown loses nothing more.
		Assert.Equal ("2:0", game.time._timeusedText.text);
		Assert.Equal ("0", game.time._Currentscore.text);
		game.time.AddTime (5);
		Assert.Equal (103f, game.time.levelTimeRemaining);
	}

	[Fact]
	public void Countdown_TheBarNeverExceedsFullAfterAddTime ()
	{
		Gameplay game = Play ();
		game.ui.EnableGameTime ();
		// Adding 5 s to a 100 s level would give 104.5 / 100 after the frame, but the bar scale
		// stays at 1.
		game.time.AddTime (5);
		Engine.Frame (0.5f);
		Assert.Equal (1f, game.time.timeBar.rectTransform.localScale.x);
	}

	[Fact]
	public void Countdown_TimeUpEndsTheGameWithTheFailDialog ()
	{
		PlayerPrefs.SetFloat ("maxscore", 30);
		Gameplay game = Play ();
		// With the wheel checks off, only the countdown can end the level, so exactly one "Game
		// over" line and one interstitial are printed.
		foreach (Vehicle_RCK car in game.car)
			car.GetComponent<WheelHitCheck> ().enabled = false;
		game.ui.EnableGameTime ();
		// A 0.5 s frame takes the 0.3 s left past zero.
		game.time.levelTimeRemaining = 0.3f;
		Assert.Equal (new[] { "Game over: Fail", "AdMob interstitial shown" }, Output (() => Engine.Frame (0.5f)));
		ShowsFailDialog (game, "0", "30");
	}

	[Fact]
	public void Parking_AllWheelsOnTheSpotForParkingTimeScoreAndEndTheLevel ()
	{
		Gameplay game = Play ();
		WheelHitCheck check = game.car [0].GetComponent<WheelHitCheck> ();
		game.ui.EnableGameTime ();
		game.StandOn (0, game.levels.levels [0]);
		// After five 0.5 s frames (2.5 s) with all wheels on spot 1, the fill image is visible and
		// 0.6 full.
		Engine.Frame (0.5f, 5);
		Assert.True (check.FilledImageForTime.gameObject.activeSelf);
		Assert.Equal (0.6f, check.FilledImageForTime.fillAmount, 4);

		// Six more frames complete the parking: the spot closes, 10 points are scored, the
		// time-used dialog opens, control stops and the countdown freezes.
		Engine.Frame (0.5f, 6);
		Assert.False (game.levels.levels [0].activeSelf);
		Assert.Equal (10f, game.score.currentScore);
		Assert.True (game.time._timeusedDailogBox.activeSelf);
		Assert.False (game.cars.car [0].activeControl);
		float left = game.time.levelTimeRemaining;
		Engine.Frame (0.5f);
		Assert.Equal (left, game.time.levelTimeRemaining);
	}

	[Fact]
	public void Parking_OneWheelOffTheSpotResetsTheTimer ()
	{
		Gameplay game = Play ();
		WheelHitCheck check = game.car [0].GetComponent<WheelHitCheck> ();
		game.ui.EnableGameTime ();
		game.StandOn (0, game.levels.levels [0]);
		Engine.Frame (0.5f, 4);
		// Lifting only the fourth wheel is enough to reset the timer to parkingTime and hide the
		// fill image.
		Assert.Equal (3f, check.timer);
		check.wheelsColliders [3].ground = null;
		Engine.Frame (0.5f);
		Assert.Equal (check.parkingTime, check.timer);
		Assert.False (check.FilledImageForTime.gameObject.activeSelf);
	}

	[Fact]
	public void Parking_UnderASecondLeftFailsTheLevelOnce ()
	{
		Gameplay game = Play ();
		// Under a second left fails the level on the next frame; a further frame must not fail it
		// again until UpdateLevelinfo starts a new level.
		game.time.levelTimeRemaining = 0.9f;
		Assert.Contains ("Game over: Fail", Output (() => Engine.Frame (0.1f)));
		Assert.True (game.levels.failDialouge.activeSelf);
		Assert.DoesNotContain ("Game over: Fail", Output (() => Engine.Frame (0.1f)));
		game.ui.UpdateLevelinfo ();
		Engine.Frame (0.1f);
		game.time.levelTimeRemaining = 0.9f;
		Assert.Contains ("Game over: Fail", Output (() => Engine.Frame (0.1f)));
	}

	[Fact]
	public void Parking_TenParkedWithTimeLeftAddTheBonusOnce ()
	{
		Gameplay game = Play ();
		// Ten parked spots with time left give 100 after two frames, not twice that, and show
		// success.
		game.levels.count = 10;
		Engine.Frame (0.1f, 2);
		Assert.Equal (100f, game.score.currentScore);
		Assert.True (game.levels.SuccessDialouge.activeSelf);
	}

	[Fact]
	public void Score_AHigherScoreBecomesTheSavedBest ()
	{
		Gameplay game = Play ();
		game.score.AddScore (10);
		Assert.Equal (10f, game.score.MaxScore);
		// The new best is saved under "maxscore" at once; the score texts are checked after a
		// frame.
		Assert.Equal (10f, PlayerPrefs.GetFloat ("maxscore"));
		Engine.Frame (0.1f);
		Assert.Equal ("10", game.score.scoreText.text);
		Assert.Equal ("10", game.score.maxText.text);
	}

	[Fact]
	public void Score_ALowerScoreLeavesTheLoadedBest ()
	{
		// A loaded best of 20 outranks 15, so both the saved value and the best text stay 20.
		PlayerPrefs.SetFloat ("maxscore", 20);
		Gameplay game = Play ();
		game.score.AddScore (15);
		Assert.Equal (20f, PlayerPrefs.GetFloat ("maxscore"));
		Assert.Equal ("15", game.score.scoreText.text);
		Assert.Equal ("20", game.score.maxText.text);
	}

	[Fact]
	public void PowerUp_AddsFiveSecondsAndHides ()
	{
		Gameplay game = Play ();
		game.TakePowerUp (0);
		// The countdown was full at 100, so the power-up raises it to 105.
		Assert.Equal (105f, game.time.levelTimeRemaining);
		Assert.False (game.powerUp.gameObject.activeSelf);
	}

	[Fact]
	public void CrashDamage_HardImpactsCostHealthUntilTheCarIsLost ()
	{
		Gameplay game = Play ();
		game.score.AddScore (10);
		Health health = game.car [0].GetComponent<Health> ();
		// Speed 20 is above 10, so one impact takes 25 from 100 and leaves 75; four more bring the
		// total to 125 off.
		game.Crash (0, 20f);
		Assert.Equal (75f, health.getHealth ());
		for (int i = 0; i < 4; i++)
			game.Crash (0, 20f);
		Engine.Frame (0.1f);
		Assert.False (game.car [0].gameObject.activeSelf);
		// The lost car's object is hidden and the fail dialog shows the 10 scored, which is also
		// the best.
		ShowsFailDialog (game, "10", "10");
	}

	[Fact]
	public void CrashDamage_AnImpactAtTenOrBelowCostsNothing ()
	{
		Gameplay game = Play ();
		// A speed of exactly 10 costs no health.
		game.Crash (0, 10f);
		Assert.Equal (100f, game.car [0].GetComponent<Health> ().getHealth ());
	}

	[Fact]
	public void GameOver_LogsTheOutcomeShowsItsDialogAndTheInterstitialOnce ()
	{
		Gameplay game = Play ();
		Assert.Equal (new[] { "Game over: Success", "AdMob interstitial shown" }, Output (() => game.levels.levelComplete (game.levels.SuccessDialouge)));
		Assert.True (game.levels.SuccessDialouge.activeSelf);
		game.score.AddScore (10);
		// The interstitial already shown at success is not shown again, because GamePlayManager
		// keeps that flag for its lifetime.
		Assert.Equal (new[] { "Game over: Fail" }, Output (() => game.levels.levelFailed (game.levels.failDialouge)));
		ShowsFailDialog (game, "10", "10");
	}

	[Fact]
	public void VehicleSwitching_OneVehicleIsActiveAndListenersAreTold ()
	{
		Gameplay game = Play ();
		Vehicle_RCK a = game.car [0], b = game.car [1];
		Vehicle told = null;
		Action<Vehicle> listener = v => told = v;
		// The event is static, so the listener is removed in finally to keep it from hearing later
		// facts.
		VehicalManager.OnVehicleAcitve += listener;
		try {
			game.vehicles.ActivateVehicle (b);
		} finally {
			VehicalManager.OnVehicleAcitve -= listener;
		}
		Assert.Same (b, told);
		Assert.True (b.Active && b._VehicleControl.activeControl && b._VehicleCamera.enabled && b._VehicleCamera.GetComponent<Camera> ().enabled);
		Assert.True (b._VehicleUIObject.activeSelf && b.VehicleObject.activeSelf);
		// The car switched away from loses control, camera, UI and model, but its root object
		// stays active.
		Assert.False (a.Active || a._VehicleControl.activeControl || a._VehicleCamera.enabled || a._VehicleUIObject.activeSelf || a.VehicleObject.activeSelf);
		Assert.True (a.gameObject.activeSelf);

		game.vehicles.ActivateVehicle (0);
		Assert.True (a.Active && !a.VehicleObject.activeSelf && !b.Active);

		// Setting Activate picks the vehicle by the saved "car" index, here 1.
		PlayerPrefs.SetInt ("car", 1);
		game.vehicles.Activate = true;
		Assert.True (b.Active && !a.Active);
		game.vehicles.PauseCurrentVehical ();
		Assert.False (b.Active);

		// Only a vehicle not marked to be kept has its root object hidden by DeativateAllVehicles.
		a._ShouldKeepVehicle = false;
		game.vehicles.DeativateAllVehicles ();
		Assert.False (a.gameObject.activeSelf);
	}

	[Fact]
	public void VehicleSwitching_AVehicleNotInTheListChangesNothing ()
	{
		Gameplay game = Play ();
		Vehicle_RCK other = Scenes.Add<Vehicle_RCK> ("Other car");
		// A vehicle missing from the manager's list is ignored: car 0 stays active and the
		// stranger stays inactive.
		game.vehicles.ActivateVehicle (other);
		Assert.True (game.car [0].Active);
		Assert.False (other.Active);
	}

	[Fact]
	public void SavedVehicleAtStart_IsActivatedAndSelectedVehicleSwitches ()
	{
		Gameplay game = Play (1);
		Assert.True (game.car [1].Active && game.car [1].VehicleObject.activeSelf);
		Assert.False (game.car [0].Active);
		// Setting SelectedVehicle to 1 is expected to make car 0 active and car 1 inactive.
		game.selected.SelectedVehicle = 1;
		Assert.True (game.car [0].Active);
		Assert.False (game.car [1].Active);
	}

	[Fact]
	public void VehicleTestSwitch_ActiveFollowsActivate ()
	{
		Gameplay game = Play ();
		TestScript test = Scenes.Add<TestScript> ("Test switch");
		test._Vehicle = game.car [1];
		test._Activate = true;
		// Each frame copies _Activate into the vehicle's Active state.
		Engine.Frame (0.1f);
		Assert.True (game.car [1].Active);
		test._Activate = false;
		Engine.Frame (0.1f);
		Assert.False (game.car [1].Active);
	}

	[Fact]
	public void Ads_SplashThenBannerHideInterstitialAndTheStoreLink ()
	{
		Assert.Equal (new[] { "StartApp splash shown", "AdMob banner shown", "AdMob banner hidden", "AdMob interstitial shown" },
			Output (() => {
				// loadAdNetwork prints the splash line and then the banner line.
				AdNetwork.loadAdNetwork ();
				AdNetwork.hideAdmob ();
				AdNetwork.showAdMobInterstitial ();
			}));
		Assert.Equal (AdNetwork.APP_STORE_URL, AdNetwork.rateUsLink ());
	}
}
