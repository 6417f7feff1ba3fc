/*
 * Holds static game-wide state: the current game mode and a selected vehicle number starting at 1.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class GameManager : MonoBehaviour 
{
	public static GameMode gameMode;

	// Use this for initialization
	void Start () 
	{		
	}

	public static int SelectedVehicle = 1;

	void Update () 
	{


	}
	public void PlayButtonAction(){
	}

}
