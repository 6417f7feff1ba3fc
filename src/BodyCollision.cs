using UnityEngine;
using Z;

//if there is collision to the gameObject health will be decreased and object hiden!!
public class BodyCollision : MonoBehaviour
{
	public Health _health;
	public GameObject _car;
	private LevelManager _levelManager;

	public GameTime _gameTime;
	// Use this for initialization
	void Start ()
	{
		_levelManager = _gameTime._levelManager;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Checked every frame, so while health stays below zero the fail state is applied again on
		// each frame.
		if (_health.getHealth () < 0) {
			_car.gameObject.SetActive (false);
			_gameTime.levelTime = 0f;
			_levelManager.failDialouge.SetActive (true);
			_gameTime._Currentscorefail.text = string.Empty + _gameTime._scoreManager.currentScore;

			_gameTime._Maxscorefail.text = string.Empty + _gameTime._scoreManager.MaxScore;

			_gameTime.IsLevelComplete = false;


		}

	}
	//if collided...!!
	public void OnCollisionEnter(Collision collision)
	{
		//cheking velocity ;check if the velocity is greater then the specified value then in the case decrease health,..!!
				
		if (collision.relativeVelocity.magnitude > 10f)
		{
			// Only impacts with a relative speed above 10 cost health.
			_health.DecreaseHealth ();
		}
	}
}	
