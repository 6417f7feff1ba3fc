using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
    public float currentScore = 0;
    public float MaxScore = 0;

    //UI text for showing score...!!

    public Text scoreText;
	public Text maxText;

    void Start()
    {
        UpdatePersistantScore();
        //set text to current score
        scoreText.GetComponent<Text>().text = "Sam";
    }

    /// <summary>
    /// Overwrites the text every frame, so the text set in Start lasts only until the first Update.
    /// </summary>
    void Update()
    {
        //set text to current score
        scoreText.GetComponent<Text>().text = "" + currentScore;
		maxText.GetComponent<Text>().text = "" + MaxScore;
    }

    void UpdatePersistantScore()
    {
		// Best score persists in PlayerPrefs and defaults to 0.
		MaxScore = PlayerPrefs.GetFloat("maxscore", 0);

    }

    public void AddScore(float score)
    {
        //add value of score to the current score
        currentScore += score;
			
        //check if current score is greater than Max score
        if (currentScore > MaxScore)
        {
            //if so save it as 
			PlayerPrefs.SetFloat("maxscore", currentScore);
            //update MaxScore with currentscore..
            MaxScore = currentScore;
        }
		scoreText.text = "" + currentScore;
		
            
    }
	public float GetcurrentScore()
	{
		return currentScore;
	}
	public float GetMaxScore()
	{
		return MaxScore;
	}
}
