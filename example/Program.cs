// The start: does Unity's part for one session of play, from the splash to a level lost on time,
// passing on what the player does and printing what the screen shows after each step.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Seconds of game time per simulated frame; Engine.Frame copies it into Time.deltaTime, so
	/// Frame(FrameTime, 60) below covers 6 s.
	/// </summary>
	const float FrameTime = 0.1f;

	public static void Main ()
	{
		Scenes.Splash ();
		Engine.Frame (FrameTime);
		// LoadRequested reads and clears the request the splash made during the frame above, so
		// this cast holds only if that request was scene "2".
		levelselection selection = (levelselection)Scenes.LoadRequested ();
		Engine.Frame (FrameTime);
		selection.NextCar ();
		selection.loadLevel ("Gameplay");

		Gameplay game = (Gameplay)Scenes.LoadRequested ();
		// NextCar saved the index of the model it showed, 1 after the first model, and the same
		// index picks the car to steer here.
		int car = PlayerPrefs.GetInt ("car");
		Engine.Frame (FrameTime);
		Show (game, "Gameplay loaded");

		game.ui.setActiveObjectFalse (game.levels.objective);
		game.ui.EnableGameTime ();
		game.StandOn (car, game.levels.levels [0]);
		// Sixty frames give 6 s with all four wheels on the active spot, enough in this session
		// for the level to end with score 10 and the time-used dialog.
		Engine.Frame (FrameTime, 60);
		Show (game, "Parked on spot 1 for 6 s");

		game.StandOn (car, null);
		game.ui.setActiveObjectFalse (game.time._timeusedDailogBox);
		game.ui.UpdateLevelinfo ();
		game.ui.setObjectActive (game.levels.objective);
		Show (game, "Next level's info");

		game.ui.setActiveObjectFalse (game.levels.objective);
		game.ui.EnableGameTime ();
		Engine.Frame (FrameTime, 10);
		Show (game, "Level 2 playing");

		game.TakePowerUp (car);
		Engine.Frame (FrameTime);
		Show (game, "Power-up taken");

		game.Crash (car, 20f);
		Console.WriteLine ("-- Hard crash: health " + game.car [car].GetComponent<Health> ().getHealth ());

		// Frames of 0.5 s repeat until the countdown is at zero or below, which ends the level
		// with the fail dialog.
		while (game.time.levelTimeRemaining > 0)
			Engine.Frame (FrameTime * 5);
		Show (game, "Time ran out");
	}

	static void Show (Gameplay game, string step)
	{
		GameObject[] dialogs = { game.levels.objective, game.time._timeusedDailogBox, game.levels.failDialouge, game.levels.SuccessDialouge };
		Console.WriteLine ("-- " + step + ": timer " + game.time.timeText.text
			+ ", bar " + game.time.timeBar.rectTransform.localScale.x
			+ ", time used " + game.time._timeusedText.text
			+ ", score " + game.score.scoreText.text + ", best " + game.score.maxText.text
			+ ", objective time " + game.time.ObjectTime.text
			+ ", shown: " + string.Join (", ", dialogs.Where (d => d.activeSelf).Select (d => d.name)));
		if (game.levels.failDialouge.activeSelf)
			Console.WriteLine ("   fail dialog: score " + game.time._Currentscorefail.text + ", best " + game.time._Maxscorefail.text);
	}
}
