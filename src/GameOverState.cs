/// <summary>
/// The two outcomes a level can end with, which GamePlayManager.GameOver logs.
/// </summary>
public enum GameOverState
{
	Success,
	Fail
}
