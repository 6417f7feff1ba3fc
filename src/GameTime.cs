using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Z;

[RequireComponent (typeof (Text))]

//game timer...!!
public class GameTime : MonoBehaviour {
	/// <summary>
	/// Entry n-1 is the time limit in seconds for level n, so this covers levels 1 to 11.
	/// </summary>
	public float[] secondsPerLevel = new float[]{100,110,120,130,140,150,160,170,180,190,200};

	public float levelTime;
	public float levelTimeRemaining;
	private float minutes;
	private float seconds;
	private float hours;	
	public Text timeText;
	public bool timeEnabled = true;

	public float _timeused;
	public GameObject _timeusedDailogBox;
	public Text _timeusedText;

	public Text _Currentscore;
	public Text _Maxscore;

	public Image timeBar;
	public GamePlayManager _gamePlayManager;
	public LevelManager _levelManager;
	public ScoreManager _scoreManager;

	public bool IsLevelComplete;

	public Text _Currentscorefail;
	public Text _Maxscorefail;

	public CarManager _carManager;
	public Text ObjectTime;


	public int[] parkingcount = new int[] {1,2,3,4,5,6,7,8,9,10};


	private void Start ()
	{
		// GetInt returns 0 for a missing key, so the level is seeded to 1 and setLevelTime never
		// indexes entry -1.
		if (PlayerPrefs.GetInt (GameConstants.keyForLevel) == 0) {
			PlayerPrefs.SetInt (GameConstants.keyForLevel, 1);
			PlayerPrefs.Save ();
		}


		if (timeText == null)
			timeText = GetComponent <Text>();

		setLevelTime ();
	}
	private void OnEnable ()
	{
		timeEnabled = true;
		
	}
	public void AddTime(int Seconds)
	{
		// Can raise the remaining time above levelTime; ScaleBar caps the bar at full.
		levelTimeRemaining += Seconds;
	}
	private void OnDisable ()
	{
		timeEnabled = true;
	}

	//countdown..!!
	private void Update ()
	{
		if (IsLevelComplete == false) {
			// Time used so far, e.g. a 100 s limit with 37.5 s left gives 62.5.
			_timeused = levelTime - levelTimeRemaining;
			string timeused = string.Empty;

			float minute = 0.0f;
			float second = 0.0f;
			float hour = 0.0f;
			minute = _timeused / 60f;
			hour = minute / 60f;
			second = _timeused % 60f;
			if (hour > 1f) {
				timeused = timeused + (int)hour + ":";
		}
			if(minute >1f)
			{
				timeused = timeused + (int)minute + ":";
			}
			timeused = timeused + (int)second + ":";
			timeused += FractionalPart (_timeused);
			_timeusedText.text = timeused;

			_Currentscore.text = string.Empty +_scoreManager.currentScore;

			_Maxscore.text = string.Empty +_scoreManager.MaxScore;
		} else {
			// The countdown runs only in this branch, while IsLevelComplete is true.
			DisplayTime ();
		}

		// Checked every frame in either branch, so the fail dialog and its scores are refreshed
		// each frame once time runs out.
		if(levelTimeRemaining <= 0)
		{
			_levelManager.failDialouge.SetActive (true);

			_Currentscorefail.text = string.Empty +_scoreManager.currentScore;

			_Maxscorefail.text = string.Empty +_scoreManager.MaxScore;

			IsLevelComplete = false;
		}
	}

	public void CheckLevelCompletion()
	{
			_timeusedDailogBox.SetActive (true);
			IsLevelComplete = false;
			_carManager.ActivatedVehicleControl (false);
	}


	private void DisplayTime()
	{
		//time counting down and finishes the game when time is up..
		if (timeEnabled)
		{
			// Can go a frame's delta below zero before the check below.
			levelTimeRemaining -= Time.deltaTime;
		}
		//if the time is up, gameover methode will be called & returned Fail state..
		if (levelTimeRemaining <= 0) {
			// Stops further decrements.
			timeEnabled = false;
			_gamePlayManager.GameOver (GameOverState.Fail);
		}
		calculateTimeValeus ();
		//have a string
		string timestr = string.Empty;
		//checks the hours
		if (hours > 1)
		{
			timestr = timestr + (int)hours + ":";
		}
		if (minutes > 1) {
			timestr =  timestr + (int)minutes + ":";
		}
		timestr = timestr + (int) seconds + ":";

		timestr += FractionalPart (levelTimeRemaining);
		timeText.text = timestr;
        
		ScaleBar();

	}
	//points after 0
	private int FractionalPart(double n)
	{
		// Digits after the point, e.g. 62.25 gives "62.25" and returns 25. A whole number has no
		// point and returns 0, as does any parse failure.
		string timer = n.ToString ("#.##", CultureInfo.InvariantCulture);
		int after_Point = 0;
		try{
			if (timer.Contains ("."))
				after_Point = int.Parse(timer.Substring(timer.IndexOf(".")+1));
		}catch(Exception){
		}
		return after_Point;
	}
	//calculating time, total seconds that convert into total minutes..
	//convert into hours
	//and then % is taken for seconds so that no minutes should remain
	private void calculateTimeValeus()
	{
		minutes = levelTimeRemaining/60;
		hours = minutes/60;
		// E.g. 125 s gives minutes 2.08, hours 0.03 and seconds 5.
		seconds = levelTimeRemaining % 60;
	}
	//decrease the image
	private void ScaleBar() {
		if (timeBar != null) {
			Vector3 newScale = timeBar.rectTransform.localScale;
			// Bar width is remaining over total, e.g. 50 of 100 gives 0.5.
			newScale.x = levelTimeRemaining / levelTime;
			newScale.x = (newScale.x >= 1 ? 1 : newScale.x);
			timeBar.rectTransform.localScale = newScale;
		}
	}
	//setting the level time..
	private void setLevelTime()
	{
		int levelNumber = PlayerPrefs.GetInt(GameConstants.keyForLevel);
		// Past the end of the table, levelTime keeps its previous value.
		if ( levelNumber <= secondsPerLevel.Length) {
			levelTime = secondsPerLevel[levelNumber-1];
		}
		levelTimeRemaining = levelTime;
		// Stored as a whole number of seconds, so fractions are truncated.
		PlayerPrefs.SetInt ("Time", (int)levelTime);
		PlayerPrefs.Save ();
	}



}
