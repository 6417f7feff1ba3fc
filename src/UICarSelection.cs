/*
 * Records the chosen car in PlayerPrefs under the "car" key: 0 for the rally car, 1 for the police
 * car.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UICarSelection : MonoBehaviour {


	void Start(){
		Time.timeScale =1;
		ChangeCar ();
	}

	public void RallyCar(){
		// Wipes every saved preference first, so picking this car also clears the stored max
		// score.
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.SetInt ("car", 0);
		PlayerPrefs.Save ();
		Debug.Log ("PlayerPrefs.SetInt (car, 0); -------");
	}
	public void PoliceCar(){
		PlayerPrefs.SetInt ("car", 1);
		PlayerPrefs.Save ();
	}
	public void ChangeCar(){
	}

}
