/*
 * Car selection screen that shows one car from _car at a time. It steps forward or back with
 * wraparound and saves the chosen index under "car" in PlayerPrefs. Start only shows the car and
 * does not save.
 */
using UnityEngine;

public class levelselection : MonoBehaviour
{

		public GameObject[] _car;
		public int _CarIndex;
		// Use this for initialization
		void Start ()
		{
		foreach(GameObject s in _car)
		{
		
			s.SetActive(false);
		}
			_car [_CarIndex].SetActive (true);

		
		}
	
		public void NextCar ()
		{
				_CarIndex ++;
				// With three cars, _CarIndex 4 shows car 1, while the counter itself keeps
				// growing.
				int shownCar = _CarIndex % _car.Length;
				for (int i=0; i < _car.Length; i++) {
						if (i == shownCar) {
								_car [i].SetActive (true);
								// Saves the zero-based slot.
								PlayerPrefs.SetInt ("car", i);
								PlayerPrefs.Save ();
						} else {
								_car [i].SetActive (false);
						}
				}

		}
		public void loadLevel(string levelName)
	{
				Application.LoadLevel(levelName);
	}

		public void PresviousCar ()
		{
		// One back, wrapping: adding Length - 1 keeps the counter from going negative.
		_CarIndex += _car.Length - 1;
		// With three cars, moving back from index 0 adds 2, giving 2 % 3 = 2, the last car.
		int shownCar = _CarIndex % _car.Length;
		for (int i=0; i < _car.Length; i++) {
			if (i == shownCar) {
				_car [i].SetActive (true);
				PlayerPrefs.SetInt ("car", i);
				PlayerPrefs.Save ();
			} else {
				_car [i].SetActive (false);
			}
		}
		
	}





}
