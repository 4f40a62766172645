/*
 * Spawns obstacles, coins, slow-down potions, extra lives and snowballs on separate timers, using
 * an ElementGenerator for the choice and position. Each kind is tracked in its own list. Pickup
 * and obstacle scripts call the Remove methods before destroying themselves, and items left far
 * behind the player are culled every frame. Obstacle size follows a five-state Markov chain
 * advanced once per enemy spawn. The player calls in to speed up spawning and to reset size, rate
 * and enemies when a run ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SpawnEnemies : MonoBehaviour
{

    
    public GameObject StoneObstacle,BearGameObject,TreeObstacle,SnowBallObstacle, StarScore, SlowDownPotion, Live;

    private ElementGenerator _elementGenerator;

    public float spawnRate;
    private float originalSpawnRate;
    public float coinSpawnRate;
    public float potionSpawnRate;
    public float livesSpawnRate;
    public float snowBallSpawnRate;


    private float nextSpawn;
    private float nextCoinSpawn;
    private float nextPotionSpawn;
    private float nextLiveSpawn;
    private float nextSnowBallSpawn;

    public float screenSize;

    public List<GameObject> enemies;
    public List<GameObject> coins;
    public List<GameObject> potions;
    public List<GameObject> lives;
    public List<GameObject> snowBalls;

    public int verticalDistanceFromPlayer;
    /// <summary>
    /// Row is the current size state and column the next one, and each row sums to 1. Higher states
    /// give larger obstacles and mostly stay high.
    /// </summary>
    public float[,] markovSizeMatrix;
    public int markovSizeState;
    System.Random random;
    
    void Start()
    {
        markovSizeMatrix = new float[,]{
            {0.75f, 0.2f, 0.05f, 0f, 0f},
            {0.15f, 0.6f, 0.2f,  0.05f, 0f},
            {0.1f, 0.2f, 0.55f, 0.1f, 0.05f},
            {0.05f, 0.1f, 0.2f, 0.55f, 0.1f},
            {0.05f, 0.1f, 0.1f, 0.2f, 0.55f}
        };
        markovSizeState = 0;
        random = new System.Random();
        originalSpawnRate = spawnRate;
        Camera mainCamera = Camera.main;
        float orthographicSize =  mainCamera.orthographicSize;
        float screenAspect = mainCamera.aspect;
        float cameraWidth = orthographicSize * screenAspect;
        screenSize = cameraWidth;

        // The generator is built after screenSize is computed, because it uses the half-width to
        // place items.
        _elementGenerator = new RandomGenerator(screenSize, verticalDistanceFromPlayer, BearGameObject, StoneObstacle, TreeObstacle, StarScore, SlowDownPotion, Live, SnowBallObstacle);

        enemies = new List<GameObject>();
        coins = new List<GameObject>();
        potions = new List<GameObject>();
        lives = new List<GameObject>();
        snowBalls = new List<GameObject>();
        
    }

    // Update is called once per frame
    void Update()
    {
        // Every next* timer starts at 0, so each kind spawns on the first frame and then once
        // every rate seconds.
        if (Time.time > nextSpawn)
        {
            nextSpawn = Time.time + spawnRate;
            NewElement newEnemy =  _elementGenerator.GenerateEnemy(getNewMarkovSizeState());
            // Unity names clones "MortarMarker(Clone)", so a new marker is skipped while one is
            // still listed, although the Markov state has already advanced.
            if ( (!newEnemy.element.name.Equals("MortarMarker")) ||
                (newEnemy.element.name.Equals("MortarMarker") && !enemies.Any(element => element.name.Equals("MortarMarker(Clone)"))))
            {
                enemies.Add(Instantiate(newEnemy.element, newEnemy.newPosition, Quaternion.identity));
            }
                
        }
        if (Time.time > nextCoinSpawn)
        {
            nextCoinSpawn = Time.time + coinSpawnRate;
            // Five stars per batch, each from the same zigzag generator, so the x positions
            // continue the zigzag across batches.
            for (int i = 0; i < 5; i++)
            {
                NewElement newCoin = _elementGenerator.GenerateStar((float)(0.4 * i));
                coins.Add(Instantiate(newCoin.element, newCoin.newPosition, Quaternion.identity));
            }

        }
        if (Time.time > nextPotionSpawn)
        {
            nextPotionSpawn = Time.time + potionSpawnRate;
            NewElement newPotion = _elementGenerator.GenerateSlowDown();
            potions.Add(Instantiate(newPotion.element, newPotion.newPosition, Quaternion.identity));
        }
        if (Time.time > nextLiveSpawn)
        {
            nextLiveSpawn = Time.time + livesSpawnRate;
            NewElement newLive = _elementGenerator.GenerateLive();
            lives.Add(Instantiate(newLive.element, newLive.newPosition, Quaternion.identity));
        }
        if (Time.time > nextSnowBallSpawn)
        {
            nextSnowBallSpawn = Time.time + snowBallSpawnRate;
            NewElement newSnowBall = _elementGenerator.GenerateSnowBall();
            snowBalls.Add(Instantiate(newSnowBall.element, newSnowBall.newPosition, Quaternion.identity));
        }
        // Removes elements that are more than 10 units above the player, which is behind it as it
        // falls, and snowballs more than 10 units below it.
        DeleteEnemiesOutOfBounds();
        DeleteCoinsOutOfBounds();
        DeletePotionsOutOfBounds();
        DeleteLiveOutOfBounds();
        DeleteSnowBallsOutOfBounds();
    }

    private void DeleteEnemiesOutOfBounds()
    {
        // The loop runs over a copy, because removing from a List during its own foreach would
        // throw.
        foreach (GameObject enemy in new List<GameObject>(enemies))
        {
            if(enemy.transform.position.y > GameObject.Find("Body").GetComponent<Transform>().position.y + 10)
            {
                enemies.Remove(enemy);
                Destroy(enemy);
            }
        }
    }
    private void DeleteCoinsOutOfBounds()
    {
        foreach (GameObject coin in new List<GameObject>(coins))
        {
            if (coin.transform.position.y > GameObject.Find("Body").GetComponent<Transform>().position.y + 10)
            {
                coins.Remove(coin);
                Destroy(coin);
            }
        }
    }

    private void DeletePotionsOutOfBounds()
    {
        foreach (GameObject potion in new List<GameObject>(potions))
        {
            if (potion.transform.position.y > GameObject.Find("Body").GetComponent<Transform>().position.y + 10)
            {
                potions.Remove(potion);
                Destroy(potion);
            }
        }
    }
    private void DeleteLiveOutOfBounds()
    {
        foreach (GameObject live in new List<GameObject>(lives))
        {
            if (live.transform.position.y > GameObject.Find("Body").GetComponent<Transform>().position.y + 10)
            {
                lives.Remove(live);
                Destroy(live);
            }
        }
    }

    private void DeleteSnowBallsOutOfBounds()
    {
        List<GameObject> aux = new List<GameObject>(snowBalls);
        
        for (int i=0; i< aux.Count; i++)
        {
            GameObject snow = aux[i];
            // Snowballs are culled when they fall more than 10 units below the player, the
            // opposite test to the other lists.
            if (snow.transform.position.y < GameObject.Find("Body").GetComponent<Transform>().position.y - 10  )
            {
                snowBalls.Remove(snow);
                Destroy(snow);
            }
        }
    }

    public void RemoveFromList(GameObject enemy)
    {
        enemies.Remove(enemy);
    }

    public void RemoveFromCoinsList(GameObject coin)
    {
        coins.Remove(coin);
    }

    public void RemoveFromPotionList(GameObject potion)
    {
        potions.Remove(potion);
    }

    public void RemoveFromLivesList(GameObject live)
    {
        lives.Remove(live);
    }

    public void AddEnemyToList(GameObject enemy)
    {
        enemies.Add(enemy);
    }

    public void increaseEnemyGenRatio()
    {
        // Each difficulty step shortens the interval by 0.015, down to a floor of 0.25 seconds.
        // Example: 0.26 becomes 0.25 and then stays there.
        if (spawnRate > 0.25)
        {
            spawnRate = Math.Max(0.25f, spawnRate - 0.015f);
        }
    }

    public void resetObstaclesSize()
    {
        markovSizeState = 0;
    }

    public void resetEnemyGenerationRatio()
    {
            spawnRate = originalSpawnRate;  
    }

    public void deleteAllEnemies()
    {
        // Only the enemy list is cleared; coins, potions, lives and snowballs are left in place.
        foreach(GameObject enemy in enemies)
        {
            Destroy(enemy);
        }
        enemies.Clear();
    }

    private int getNewMarkovSizeState()
    {
        
        double randomNum = random.NextDouble();
        float sum = 0;
        bool found = false;
        int i = 0;
        while (!found)
        {
            // The row is walked cumulatively until the sum passes the draw. Example: in state 0
            // with a draw of 0.9, 0.75 is too small and 0.95 is enough, so the state becomes 1.
            sum += markovSizeMatrix[markovSizeState, i];
            if (randomNum < sum)
            {
                markovSizeState = i;
                found = true;
            }
            i++;
        }
        
        return markovSizeState;
    }
}

/// <summary>
/// Plain pair of prefab and spawn position handed from the generator to the spawner.
/// </summary>
public class NewElement
{
    public GameObject element { get; set; }
    public Vector2 newPosition { get; set; }
    public NewElement(GameObject element, Vector2 newPosition)
    {
        this.element = element;
        this.newPosition = newPosition;
    }
}
