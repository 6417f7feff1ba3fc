using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Z;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>One test a job of ../shared/JOBS.md, then the rules and branches the jobs rest on.</summary>
public class JobTests
{
	public JobTests ()
	{
		Engine.Clear ();
		PlayerPrefs.DeleteAll ();
		SceneManager.requested = null;
	}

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
		string[] log = Output (Program.Main);
		Assert.Contains (log, l => l.StartsWith ("-- Parked") && l.Contains ("score 10") && l.EndsWith ("shown: Time used dialog"));
		Assert.Contains ("AdMob interstitial shown", log);
	}

	[Fact]
	public void CarBrowser_NextAndPreviousWrapAndSaveTheCarShown ()
	{
		levelselection selection = Scenes.CarSelection ();
		GameObject[] cars = selection._car = selection._car.Append (new GameObject ("Third car model")).ToArray ();
		Action<int> shows = shown => {
			Assert.Equal (cars.Select ((c, i) => i == shown), cars.Select (c => c.activeSelf));
			Assert.Equal (shown, PlayerPrefs.GetInt ("car"));
		};
		Engine.Frame (0.1f);
		shows (0);
		selection.NextCar ();
		shows (1);
		selection.PresviousCar ();
		shows (0);
		selection.PresviousCar ();
		shows (2);
		selection.NextCar ();
		shows (0);
	}

	[Fact]
	public void LevelFlow_PlayOpensTheLevelsSpotsAndTheNextLevelHasTheTimeItShows ()
	{
		Gameplay game = Play ();
		Assert.Equal ("100", game.time.ObjectTime.text);
		Assert.True (game.levels.objective.activeSelf);
		Engine.Frame (0.5f, 2);
		Assert.Equal (100f, game.time.levelTimeRemaining);

		game.ui.EnableGameTime ();
		Engine.Frame (0.5f, 2);
		Assert.Equal (99f, game.time.levelTimeRemaining);
		Assert.Equal (new[] { true, false }, game.levels.levels.Take (2).Select (s => s.activeSelf));

		game.ui.DisableGameTime ();
		Engine.Frame (0.5f);
		Assert.Equal (99f, game.time.levelTimeRemaining);
		Assert.False (game.cars.car [0].activeControl);

		game.ui.UpdateLevelinfo ();
		Assert.Equal ("110", game.time.ObjectTime.text);
		game.ui.EnableGameTime ();
		Assert.Equal (110f, game.time.levelTimeRemaining);
		Assert.Equal (2, game.levels.levels.Count (s => s.activeSelf));
		Assert.True (game.cars.car [0].activeControl);
	}

	[Fact]
	public void Countdown_ShowsTimeLeftAndBarThenTimeUsedWhenStopped ()
	{
		Gameplay game = Play ();
		Assert.Equal (1, PlayerPrefs.GetInt (GameConstants.keyForLevel));
		game.ui.EnableGameTime ();
		Engine.Frame (0.5f, 4);
		Assert.Equal ("1:38:0", game.time.timeText.text);
		Assert.Equal (0.98f, game.time.timeBar.rectTransform.localScale.x, 4);

		game.ui.DisableGameTime ();
		Engine.Frame (0.5f);
		Assert.Equal ("2:0", game.time._timeusedText.text);
		Assert.Equal ("0", game.time._Currentscore.text);
		game.time.AddTime (5);
		Assert.Equal (103f, game.time.levelTimeRemaining);
	}

	[Fact]
	public void Parking_AllWheelsOnTheSpotForParkingTimeScoreAndEndTheLevel ()
	{
		Gameplay game = Play ();
		WheelHitCheck check = game.car [0].GetComponent<WheelHitCheck> ();
		game.ui.EnableGameTime ();
		game.StandOn (0, game.levels.levels [0]);
		Engine.Frame (0.5f, 5);
		Assert.True (check.FilledImageForTime.gameObject.activeSelf);
		Assert.Equal (0.6f, check.FilledImageForTime.fillAmount, 4);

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
	public void VehicleSwitching_OneVehicleIsActiveAndListenersAreTold ()
	{
		Gameplay game = Play ();
		Vehicle_RCK a = game.car [0], b = game.car [1];
		Vehicle told = null;
		Action<Vehicle> listener = v => told = v;
		VehicalManager.OnVehicleAcitve += listener;
		try {
			game.vehicles.ActivateVehicle (b);
		} finally {
			VehicalManager.OnVehicleAcitve -= listener;
		}
		Assert.Same (b, told);
		Assert.True (b.Active && b._VehicleControl.activeControl && b._VehicleCamera.enabled && b._VehicleCamera.GetComponent<Camera> ().enabled);
		Assert.True (b._VehicleUIObject.activeSelf && b.VehicleObject.activeSelf);
		Assert.False (a.Active || a._VehicleControl.activeControl || a._VehicleCamera.enabled || a._VehicleUIObject.activeSelf || a.VehicleObject.activeSelf);
		Assert.True (a.gameObject.activeSelf);

		game.vehicles.ActivateVehicle (0);
		Assert.True (a.Active && !a.VehicleObject.activeSelf && !b.Active);

		PlayerPrefs.SetInt ("car", 1);
		game.vehicles.Activate = true;
		Assert.True (b.Active && !a.Active);
		game.vehicles.PauseCurrentVehical ();
		Assert.False (b.Active);

		a._ShouldKeepVehicle = false;
		game.vehicles.DeativateAllVehicles ();
		Assert.False (a.gameObject.activeSelf);
	}

	[Fact]
	public void SavedVehicleAtStart_IsActivatedAndSelectedVehicleSwitches ()
	{
		Gameplay game = Play (1);
		Assert.True (game.car [1].Active && game.car [1].VehicleObject.activeSelf);
		Assert.False (game.car [0].Active);
		game.selected.SelectedVehicle = 1;
		Assert.True (game.car [0].Active);
		Assert.False (game.car [1].Active);
	}
}
