/*
 * Requests loading scene index 2 on every physics step.
 */
using UnityEngine;

public class rotateimage : MonoBehaviour {

	void loadLevel(int levelNumber)
	{
				Application.LoadLevel(levelNumber);
	}

	void FixedUpdate () {

		loadLevel (2);
	}
}
