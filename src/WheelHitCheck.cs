/*
 * Each frame, checks whether every wheel collider under this object rests on a collider tagged
 * tagForHit. While they all do, a countdown from parkingTime runs and is shown as an image fill.
 * When the countdown ends, the matching spot in LevelManager.levels is hidden, the parking count
 * rises, and 10 points are scored. GameTime checks for completion once the count reaches that
 * level's parkingcount. Each frame it also watches the remaining level time to end the level as
 * complete or failed.
 */
using UnityEngine;
using UnityEngine.UI;
using Z;

public class WheelHitCheck : MonoBehaviour {

    public LevelManager _LevelManager;
	public WheelCollider[] wheelsColliders;
	public bool hitTest;
	public string tagForHit=string.Empty;
	public float parkingTime = 5f;
	public float timer;
	public ScoreManager _scoreManager;
	public Image FilledImageForTime;
	public bool flag;
	public LevelManager _levelManager;
	public string NameParking;
	public GameTime _gameTime;
	// Whether the level's time was already up last frame, so that its end is handled once.
	bool levelTimeUp;
	// Use this for initialization
	void Start () {
		// Colliders are collected once here, so wheels added later are not checked.
		timer = parkingTime;

		GetWheelCOllidersInHerericy ();
            
	}
	
	// Update is called once per frame
	void Update () {


		int hit = 0;
		// The loop stops at the first wheel that is airborne or on another tag. hitTest stays true
		// only when every wheel is on tagForHit, and NameParking ends up holding the last wheel's
		// collider name.
		foreach (WheelCollider w in wheelsColliders) {
			if (getWheelHit(w).collider) {
				if (getWheelHit(w).collider.tag == tagForHit) {
					hit++;
					NameParking = getWheelHit (w).collider.name;
					hitTest = true;
				} else {
					hitTest=false;
					break;
				}
			} else {
				hitTest=false;
				break;
			}
			
		}
		if (hitTest == true) {
			if (FilledImageForTime) {
				FilledImageForTime.gameObject.SetActive (true);
				// Fill shows the share of time left, e.g. timer 2.5 with parkingTime 5 gives 0.5.
				FilledImageForTime.fillAmount = (timer / parkingTime);

			}
			if (timer > 0) {
				timer -= Time.deltaTime;
			} else {
				// Only the first ten entries of levels are searched for the object with the parked
				// spot's name.
				for (int i=0; i<10; i++) {
					if (_levelManager.levels [i].name == NameParking) {
                                   _levelManager.levels[i].gameObject.SetActive(false);
                                   _levelManager.count++;
                                   // parkingcount is read at levelNo - 1, so level 1 uses
                                   // parkingcount[0].
                                   if (_levelManager.count == _gameTime.parkingcount[_levelManager.levelNo - 1])
                                    {
		                                    _gameTime.CheckLevelCompletion();
                                           _levelManager.count = 0;
                                    }
                         }
                    }
				if (FilledImageForTime)
				{
					FilledImageForTime.gameObject.SetActive (false);
				}
				// After a parking the countdown restarts at 10 seconds.
				timer=10f;
				_scoreManager.AddScore(10);

			}
			// hitTest is cleared at once, and the wheel loop sets it again on the next frame.
			checkAfterDelay(parkingTime);
		} else {
			
			timer=parkingTime;
			if (FilledImageForTime)
			{
				FilledImageForTime.gameObject.SetActive (false);
			}
		}

              // The cast truncates, so 0.7 seconds left already counts as zero.
              int secondsLeft = (int)_gameTime.levelTimeRemaining;

              // levelTimeUp holds the previous frame's state, so the time-up branch runs only on
              // the first frame the time reaches zero.
              if (secondsLeft <= 0 && !levelTimeUp)
              {
						Debug.Log ("-----------------------Level Time is Finished------------------ ");

                          if (_levelManager.count == 10)
                          {
                                 
                                    _levelManager.levelComplete(_levelManager.SuccessDialouge);
                                    _levelManager.count = 0;

                          }
                         else
                         {
                                   _levelManager.levelFailed(_levelManager.failDialouge);
                              
                         }
            }
             else if (_gameTime._levelManager.count == 10 && secondsLeft >= 0)
             {
                    // The remaining time becomes a bonus, e.g. 12.8 seconds adds 12 points.
                    // Resetting count afterwards keeps this branch from firing again.
                    _scoreManager.AddScore((int)_gameTime.levelTimeRemaining);
                   _levelManager.levelComplete(_levelManager.SuccessDialouge);
                   _levelManager.count = 0;
            }
              levelTimeUp = secondsLeft <= 0;
		

	}


	void checkAfterDelay(float delay)
	{
		if (hitTest == true) {
			hitTest = false;				
		} else {
					
		}

	}

	WheelHit getWheelHit(WheelCollider wc)
	{
		WheelHit wh;
		// The returned bool is not checked; when the wheel is not grounded, the out value has a
		// null collider, which the caller tests.
		if(wc.GetGroundHit(out wh))
		{
				
		}
		return wh;
		
	}
	void GetWheelCOllidersInHerericy()
	{
		wheelsColliders=transform.GetComponentsInChildren<WheelCollider>();
		
	}
}
