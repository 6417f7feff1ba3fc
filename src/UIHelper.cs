/*
 * UI button handlers that show or hide objects, open store and social pages, load scenes, quit,
 * and drive the level flow. They link the shared GameTime, LevelManager and CarManager.
 * EnableGameTime marks the level complete and then starts it through Activatelevel.
 * UpdateLevelinfo resets the clock for the current level. DisableGameTime clears that mark and
 * takes driving control away.
 */
using UnityEngine;
using Z;

public class UIHelper : MonoBehaviour {

	public GameTime _Gametime;

	public CarManager _carManager;

	public LevelManager _levelManager;

	public void setObjectActive(GameObject objectToBeActivated)
	{
		Debug.Log ("Activating GameObject: " + objectToBeActivated.name);
		objectToBeActivated.SetActive (true);
	}

	public void setActiveObjectFalse(GameObject objectToBeDeActivated)
	{
		Debug.Log ("DeActivating GameObject: " + objectToBeDeActivated.name);
		objectToBeDeActivated.SetActive (false);
	}

	public void RateUs()
	{
		Application.OpenURL(AdNetwork.APP_STORE_URL);

	}
	
	public void MoreApps()
	{		
		Application.OpenURL(AdNetwork.MORE_APPS_URL);
		
	}
	
	public void GooglePlus()
	{		
		Application.OpenURL("https://plus.google.com/100000000000000000000");
		
	}
	
	public void FaceBook()
	{
		Application.OpenURL("https://www.facebook.com/example.studio");
		
	}

	public void Twitter()
	{
		Application.OpenURL("https://twitter.com/examplestudio");
	}

	public void OpenUrl(string url)
	{
		Application.OpenURL (url);
	}

	public void loadLevel(int levelNumber)
	{
				Application.LoadLevel(levelNumber);
	}
	
	public void loadLevel(string levelName)
	{
				Application.LoadLevel(levelName);

	}
	public  void EnableGameTime()
	{
				_Gametime.IsLevelComplete = true;
				Activatelevel ();
	}
	public void UpdateLevelinfo()
	{
				// The per-level limit comes from secondsPerLevel indexed by levelNo, so levelNo 3
				// reads secondsPerLevel[3]; the remaining time then restarts at that limit.
				_Gametime.levelTime = _Gametime.secondsPerLevel [_levelManager.levelNo];
				_Gametime.levelTimeRemaining = _Gametime.levelTime;
				_Gametime.IsLevelComplete = false;
				
				// Prepending an empty string turns the number into the displayed text.
				_Gametime.ObjectTime.text = string.Empty + _Gametime.levelTime;
		
	}

	public void DisableGameTime()
	{
				_Gametime.IsLevelComplete = false;
				_carManager.ActivatedVehicleControl (false);

	}
	public void ExitGame()
	{
				Application.Quit ();

	}

	public void Activatelevel()
	{
				// The LevelManager is started first, then its levelActivated flag is cleared, and
				// only then does the player get vehicle control back.
				_levelManager.ActivateLevel ();
				_levelManager.levelActivated = false;
				_carManager.ActivatedVehicleControl (true);
		}



}
