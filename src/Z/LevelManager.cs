/*
 * Drives the parking rounds. Each ActivateLevel call turns on one more parking spot object until
 * ten rounds have passed, then stops vehicle control and shows the success dialog. Win and loss
 * paths end the game through the game play manager, and the loss path also copies the current and
 * max scores into the fail panel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Z{
	//level manager script...!!!
	public class LevelManager : MonoBehaviour {
		public GameObject[] levels;
		public GameObject failDialouge;
		public GameObject SuccessDialouge;
		public GamePlayManager _GamePlayManager;
		public GameObject objective;
		public VehicalManager vmgr;
		public bool isParkingActive = false;
		public bool levelActivated = false;
		public string ParkingName = null;

		public GameTime _gameTime;
		//Level Parking spot count-----------
		public int count =0;
		public int levelNo =0;

		private void Start () {
			_gameTime.levelTime = _gameTime.secondsPerLevel[0];
			_gameTime.IsLevelComplete = false;
			_gameTime.ObjectTime.text = string.Empty + _gameTime.levelTime;
			objective.gameObject.SetActive(true);
		}

	/// <summary>
	/// Trace: levelNo 0 turns on levels[0], levelNo 2 turns on levels[0..2]; the eleventh call,
	/// with levelNo 10, resets levelNo to 0 and shows success.
	/// </summary>
	public void ActivateLevel(){
			if(levelNo >=0 && levelNo <=9)
			{
				NumberOfParkActivate(levelNo+1);
				levelNo ++;
			}
			else
			{
				levelNo =0;
				_gameTime.IsLevelComplete = false;
				_gameTime._carManager.ActivatedVehicleControl (false);
				SuccessDialouge.SetActive (true);
			}
   	}

	/// <summary>
	/// Turns on the first Number entries, so levels needs at least ten elements for levelNo 9.
	/// </summary>
	private void NumberOfParkActivate(int Number)
	{
		for(int i = 0 ; i < Number; i++)
		{
			levels [i].SetActive (true);
		}
	}

	//if level is completed...!!
	public void levelComplete(GameObject obj){
				_GamePlayManager.GameOver(GameOverState.Success);
				SuccessDialouge.SetActive (true);
		}
		// if level is failed...!!
	public void levelFailed(GameObject obj){
				_GamePlayManager.GameOver(GameOverState.Fail);
				failDialouge.SetActive(true);

			_gameTime._Currentscorefail.text = string.Empty + _gameTime._scoreManager.GetcurrentScore();

			_gameTime._Maxscorefail.text = string.Empty +_gameTime._scoreManager.GetMaxScore();
		}
}
}
