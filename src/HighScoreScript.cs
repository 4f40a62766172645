using UnityEngine;
using UnityEngine.UI;

public class HighScoreScript : MonoBehaviour
{

    private Text highscore;
    /// <summary>
    /// Static, so the value survives scene loads but not a restart of the game.
    /// </summary>
    public static float highscoreValue;

    // Start is called before the first frame update
    void Start()
    {
        highscore = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // The float is shown cut to a whole number.
        highscore.text = "High score: " + (int)highscoreValue;
    }
}
