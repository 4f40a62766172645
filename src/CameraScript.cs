using UnityEngine;

public class CameraScript : MonoBehaviour
{
    public float playerCamerOffset;
   
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
      
        // Looks up the player object by the name "Body" every frame; the camera follows only its
        // height, with x fixed at 0.
        Vector3 playerPosition = GameObject.Find("Body").GetComponent<Transform>().position;

        gameObject.GetComponent<Transform>().position = new Vector3(0, (playerPosition.y + playerCamerOffset), -4);
    }
}
