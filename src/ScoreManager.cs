using UnityEngine;
using TMPro;

public class ScoreManager : MonoBehaviour
{
    public static ScoreManager instance;
    public TextMeshProUGUI scoreText;

    public static int score = 0;

    public void Awake()
    {
        // Set in Awake so other scripts can use instance from their Start.
        instance = this;
    }

    //Display the current score
    public void Start()
    {
        // Because score is static, a newly loaded scene shows the running total.
        scoreText.text = "Score: " + score;
    }

    //Increase score by 100 and change text
    public void AddPoint()
    {
        score += 100;
        scoreText.text = "Score: " + score;
    }
}
