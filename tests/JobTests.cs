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
}
