/*
 * Picks what to spawn and where, relative to the player's current position, and returns
 * prefab-plus-position pairs for the spawner to instantiate. Enemies are chosen by a 1–100 roll
 * and scaled up from their original prefab scale by the spawner's size state. Stars follow a
 * zigzag across the screen width, using a coordinate and direction kept between calls. Pickups
 * land at a random x within ±screenSize, at a fixed distance below the player, and snowballs
 * appear above that line.
 */
using UnityEngine;

public class RandomGenerator : ElementGenerator
{
    private float screenSize;
    private float verticalDistanceFromPlayer;
    private GameObject BearGameObject;
    private GameObject StoneObstacle;
    private GameObject TreeObstacle;
    private GameObject StarScore;
    private GameObject SlowDownPotion;
    private GameObject Live;
    private GameObject SnowBallObstacle;
    private Vector3 originalStoneSize;
    private Vector3 originalBearSize;
    private Vector3 originalTreeSize;
    public float obstaclesSizeIncrease;

    private float CurrentStarXCoordinate;
    private bool starOrientation = true;
    private float HorizontalDistanceBetweenCoins = 1f;
    public RandomGenerator(float screenSize, float verticalDistanceFromPlayer, GameObject BearGameObject, GameObject StoneObstacle, GameObject TreeObstacle, GameObject starScore, GameObject SlowDownPotion, GameObject Live, GameObject SnowBallObstacle)
    {
        this.screenSize = screenSize;
        this.verticalDistanceFromPlayer = verticalDistanceFromPlayer;
        this.BearGameObject = BearGameObject;
        this.StoneObstacle = StoneObstacle;
        this.TreeObstacle = TreeObstacle;
        this.StarScore = starScore;
        this.SlowDownPotion = SlowDownPotion;
        this.Live = Live;
        this.SnowBallObstacle = SnowBallObstacle;
        // Original scales are captured once here, so each enemy's growth is computed from the
        // starting size rather than stacking on the last scale applied.
        originalStoneSize = StoneObstacle.GetComponent<Transform>().localScale;
        originalBearSize = BearGameObject.GetComponent<Transform>().localScale;
        originalTreeSize = TreeObstacle.GetComponent<Transform>().localScale;
        obstaclesSizeIncrease = 0.005f;
    }

    public NewElement GenerateEnemy(int markovSizeState)
    {
        Vector2 newPosition = GenerateRandomPosition();
        Vector3 newSize;
        // Integer Range excludes its upper bound, so the roll is 1 to 100: 20% bear, 30% tree, 40%
        // stone and 10% mortar marker.
        int posChance = UnityEngine.Random.Range(1, 101);
        if( 1 <= posChance && posChance <= 20)
        {
            // The scale is written onto the object that is returned, so the instantiated copy
            // takes this size. Example: increase 0.005 and state 4 add 0.01 to the bear's x and y.
            // The tree grows by 0.04 in x and 0.12 in y, and the stone by 0.04 in both.
            newSize = new Vector3(originalBearSize.x + obstaclesSizeIncrease / 2 * markovSizeState, originalBearSize.y + obstaclesSizeIncrease / 2 * markovSizeState, originalBearSize.z);
            BearGameObject.GetComponent<Transform>().localScale = newSize;
            return new NewElement(BearGameObject, newPosition);
        }
        else if(20 < posChance && posChance <= 50)
        {
            newSize = new Vector3(originalTreeSize.x + obstaclesSizeIncrease * 2 * markovSizeState, originalTreeSize.y + obstaclesSizeIncrease * 6 * markovSizeState, originalTreeSize.z);
            TreeObstacle.GetComponent<Transform>().localScale = newSize;
            return new NewElement(TreeObstacle, newPosition);
        }
        else if( 50 < posChance && posChance <= 90)
        {
            newSize = new Vector3(originalStoneSize.x + obstaclesSizeIncrease * 2 * markovSizeState, originalStoneSize.y + obstaclesSizeIncrease * 2 * markovSizeState, originalStoneSize.z);
            StoneObstacle.GetComponent<Transform>().localScale = newSize;
            return new NewElement(StoneObstacle, newPosition);
        }
        else
        {
            newPosition.y = newPosition.y + 2;
            // The marker is loaded by resource path. The spawner compares its name with
            // "MortarMarker" to allow at most one at a time.
            return new NewElement(Resources.Load("Obstacles/Mortar/MortarMarker", typeof(GameObject)) as GameObject, newPosition);
        } 

    }

    public NewElement GenerateStar(float verticalDistanceBetweenCoins)
    {
        Vector3 playerPosition = GameObject.Find("Body").GetComponent<Transform>().position;
        // Zigzag example with screenSize 2.8 and step 1, starting from 0: x goes 1, 2, 3, then
        // turns back to 2, 1, 0, -1, -2, -3, then turns to -2.
        if (starOrientation)
        {
            if(CurrentStarXCoordinate <= screenSize)
            {
                CurrentStarXCoordinate += HorizontalDistanceBetweenCoins;
            }
            else
            {
                starOrientation = false;
                CurrentStarXCoordinate -= HorizontalDistanceBetweenCoins;
            }
        }
        else
        {
            if(Mathf.Abs(CurrentStarXCoordinate) <= screenSize)
            {
                CurrentStarXCoordinate -= HorizontalDistanceBetweenCoins;
            }
            else
            {
                starOrientation = true;
                CurrentStarXCoordinate += HorizontalDistanceBetweenCoins;
            }
        }

        // The spawner passes 0, 0.4, … 1.6 for its five coins, so each batch forms a diagonal line
        // descending below the spawn line.
        Vector2 newPosition = new Vector2(CurrentStarXCoordinate, playerPosition.y - verticalDistanceFromPlayer - verticalDistanceBetweenCoins);

        return new NewElement(StarScore, newPosition);
    }

    private Vector2 GenerateRandomPosition()
    {
        Vector3 playerPosition = GameObject.Find("Body").GetComponent<Transform>().position;
        float xLocation = UnityEngine.Random.Range(-1 * screenSize, screenSize);

        return new Vector2(xLocation, (playerPosition.y - verticalDistanceFromPlayer));
    }

    public NewElement GenerateSlowDown()
    {
        Vector2 newPosition = GenerateRandomPosition();
        return new NewElement(SlowDownPotion, newPosition);
    }

    public NewElement GenerateLive()
    {
        Vector2 newPosition = GenerateRandomPosition();
        return new NewElement(Live, newPosition);
    }

    public NewElement GenerateSnowBall()
    {
        float xLocation = UnityEngine.Random.Range(-1 * screenSize, screenSize);
       
        Vector3 playerPosition = GameObject.Find("Body").GetComponent<Transform>().position;
        // Snowballs start 4 units short of verticalDistanceFromPlayer above the player rather than
        // below it.
        Vector2 newPosition = new Vector2(xLocation, playerPosition.y + verticalDistanceFromPlayer - 4f);
        return new NewElement(SnowBallObstacle, newPosition);
    }
    }
