using UnityEngine;

/// <summary>
/// Ends a level with its outcome. When time is up, each car's WheelHitCheck and GameTime all call
/// GameOver, so the interstitial is shown only the first time.
/// </summary>
public class GamePlayManager : MonoBehaviour
{
	bool _interstitialShown;

	public void GameOver (GameOverState state)
	{
		Debug.Log ("Game over: " + state);
		if (!_interstitialShown) {
			_interstitialShown = true;
			AdNetwork.showAdMobInterstitial ();
		}
	}
}
