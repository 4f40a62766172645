/*
 * Drives a warning marker that slides back and forth across the screen at a fixed distance below
 * the player while flashing faster and faster. When the visible spell shrinks below 0.1 seconds,
 * the marker flags itself exploded. On the next Update it spawns the explosion, hands that
 * explosion to the spawner's enemy list, and then drops itself from that list and destroys itself.
 */
using UnityEngine;

public class MortarMarkerScript : MonoBehaviour
{
    public float movementSpeed, distanceFromPlayer;
    public float timeToFlash, timeDisabled;
    public float increaseFlashingSpeed;
    public GameObject MortarExplosion;
    private float timeToFlashLocal, timePassedForFlash;
    private int direction;
    private float screenSize;
    public bool exploded;

    void Start()
    {
        direction = 1;
        Camera mainCamera = Camera.main;
        float orthographicSize = mainCamera.orthographicSize;
        float screenAspect = mainCamera.aspect;
        // orthographicSize is half the view height, so multiplying by aspect gives half the view
        // width, which is used as the ±x bounce limit.
        float cameraWidth = orthographicSize * screenAspect;
        screenSize = cameraWidth;
        timeToFlashLocal = timeToFlash;
        exploded = false;

    }

    // Update is called once per frame
    void Update()
    {
        if (!exploded)
        {
            MoveMarker();
            Flashing();
        }
        else
        {
            GameObject.Find("RandomSpawner").GetComponent<SpawnEnemies>().AddEnemyToList(Instantiate
                (MortarExplosion, gameObject.transform.position, Quaternion.identity));
            GameObject.Find("RandomSpawner").GetComponent<SpawnEnemies>().RemoveFromList(this.gameObject);
            Destroy(this.gameObject);
        }
    }

    public void MoveMarker()
    {
        if (gameObject.transform.position.x > screenSize)
        {
            direction = -1;
        }
        else if (gameObject.transform.position.x < -screenSize)
        {
            direction = 1;
        }

        Vector3 playerPosition = GameObject.Find("Body").GetComponent<Transform>().position;
        // x moves by movementSpeed each frame, not scaled by time, and y is reset every frame to
        // track the player.
        gameObject.transform.position =
            new Vector2(gameObject.transform.position.x + direction * movementSpeed,
            playerPosition.y - distanceFromPlayer);

    }

    public void Flashing()
    {
        timePassedForFlash += Time.deltaTime;
        if (gameObject.GetComponent<Renderer>().enabled && timePassedForFlash > timeToFlashLocal)
        {
            gameObject.GetComponent<Renderer>().enabled = false;
            timePassedForFlash = 0f;
            // Each hide shortens the next visible spell. Example: timeToFlash 1 and
            // increaseFlashingSpeed 0.25 give spells of 1, 0.75, 0.5 and 0.25 seconds, then 0,
            // which triggers the explosion.
            timeToFlashLocal -= increaseFlashingSpeed;
        }
        else if (!gameObject.GetComponent<Renderer>().enabled && timePassedForFlash > timeDisabled)
        {
            // The hidden spell stays at timeDisabled each time; only the visible spell shrinks.
            gameObject.GetComponent<Renderer>().enabled = true;
            timePassedForFlash = 0f;
        }
        if (timeToFlashLocal < 0.1)
        {
            exploded = true;
        }

    }
}
