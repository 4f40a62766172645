using UnityEngine;
using UnityEngine.UI;

public class LivesScript : MonoBehaviour
{
    private Text livesText;
    /// <summary>
    /// Static, so it is readable from any object; UpdateLivesNumber and AddLive change it directly.
    /// </summary>
    public static int livesNumber;

    // Start is called before the first frame update
    void Start()
    {
        livesText = GetComponent<Text>();
    }

    public static void UpdateLivesNumber(int livesLeft)
    {
        livesNumber = livesLeft;
    }

    // Update is called once per frame
    void Update()
    {
        livesText.text = "×" + livesNumber;
    }

    public static void AddLive()
    {
        livesNumber++;
        // Keeps the player's own counter in step with the displayed one.
        GameObject.Find("Body").GetComponent<PlayerScript>().lives = GameObject.Find("Body").GetComponent<PlayerScript>().lives + 1;
    }
}
