using UnityEngine;
using UnityEngine.SceneManagement;

public class snowball : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D col)
    {

        // Only the player object named "Body" triggers this; a snowball hit ends the run at once,
        // whatever the lives.
        if(col.gameObject.name.Equals("Body"))
        {
            GameObject.Find("Body").GetComponent<PlayerScript>().KillPlayer();
            SceneManager.LoadScene("MainMenu");
            
        } 
    }
}
