using UnityEngine;

public class BearScript : ObstacleScript
{
    public float speedX;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 playerPosition = GameObject.Find("Body").GetComponent<Transform>().position; // Position of player
        Vector2 bearPosition = this.gameObject.transform.position; //Position of bear
        int direction = GetDirection(playerPosition.x, bearPosition.x); // Calculate direction
        // The bear moves speedX units per frame toward the player's x, so its speed depends on the
        // frame rate.
        float xcoordinate = bearPosition.x + speedX * direction;

        // Only x changes; the bear keeps its height and sits at z = 0.
        this.gameObject.GetComponent<Transform>().position = new Vector3(xcoordinate, bearPosition.y, 0);

    }

    /// <summary>
    /// Returns 1, -1 or 0, which is the sign of target minus bear.
    /// </summary>
    private int GetDirection(float targetCoordinate, float bearCoordinate)
    {
        int direction;
        if(targetCoordinate - bearCoordinate > 0)
        {
            direction = 1;
        }
        else if(targetCoordinate - bearCoordinate < 0)
        {
            direction = -1;
        }
        else
        {
            direction = 0;
        }
        return direction;
    }
}
