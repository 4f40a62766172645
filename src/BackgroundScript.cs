/*
 * Moves two background tiles down in turn so that one always sits below the descending camera.
 */
using UnityEngine;

public class BackgroundScript : MonoBehaviour
{
    public Transform BG1, BG2;
    public Transform camera;

    bool Background1 = true;
    float currentHeight = -15f;

    // Update is called once per frame
    void Update()
    {
        // Example: once the camera drops below -15, BG1 moves 30 down; below -30, BG2 moves; below
        // -45, BG1 moves again.
        if (currentHeight > camera.position.y)
        {
            if (Background1)
            {
                BG1.localPosition = new Vector3(0, BG1.localPosition.y - 30, 10);
            } 
            else
            {
                BG2.localPosition = new Vector3(0, BG2.localPosition.y - 30, 10);
            }
            currentHeight -= 15;
            Background1 = !Background1;
        }
        
    }
}
