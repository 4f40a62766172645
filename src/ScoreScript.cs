using UnityEngine;
using UnityEngine.UI;

public class ScoreScript : MonoBehaviour
{
    public static float scoreValue;
    public static float pointIncreasePerSecond;

    private Text score;

    // Use this for initialization
    void Start()
    {
        scoreValue = 0;
        pointIncreasePerSecond = 4;
        score = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // Frame-rate independent: at 4 points per second, a 0.5 second frame adds 2.
        scoreValue += pointIncreasePerSecond * Time.deltaTime;
        // Cast truncates the fractional score, so 3.9 displays as 3.
        score.text = "Score: " + (int)scoreValue;
    }
}
