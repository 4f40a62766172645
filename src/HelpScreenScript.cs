/*
 * Returns to the main menu by loading the MainMenu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HelpScreenScript : MonoBehaviour
{
    public void goBack()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
