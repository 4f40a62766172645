/*
 * Menu actions: start loads EscenaMaster, help loads HelpScreen, and quit exits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuScript : MonoBehaviour
{
    public void startGame()
    {
        SceneManager.LoadScene("EscenaMaster");
    }

    public void help()
    {
        SceneManager.LoadScene("HelpScreen");
    }

    public void quitGame()
    {
        Application.Quit();
    }
}
