// Tests of the game's jobs and the rules they rest on, through the example's scenes and commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    static GameTests()
    {
        Scenes.Register();
    }

    static GameObject Body
    {
        get { return GameObject.Find("Body"); }
    }

    static PlayerScript Player
    {
        get { return Body.GetComponent<PlayerScript>(); }
    }

    static SpawnEnemies Spawner
    {
        get { return GameObject.Find("RandomSpawner").GetComponent<SpawnEnemies>(); }
    }

    // A freshly loaded scene after its first frame; quiet, the spawner's first elements are cleared and no more come.
    static void Fresh(string scene, bool quiet = false)
    {
        Engine.Reset();
        AudioManager.instance = null;
        HighScoreScript.highscoreValue = 0;
        LivesScript.livesNumber = 0;
        Engine.Load(scene);
        if (quiet)
        {
            SpawnEnemies spawner = Spawner;
            spawner.spawnRate = spawner.coinSpawnRate = spawner.potionSpawnRate = spawner.livesSpawnRate = spawner.snowBallSpawnRate = 1000;
        }
        Engine.Step();
        if (quiet)
        {
            foreach (List<GameObject> list in new[] { Spawner.enemies, Spawner.coins, Spawner.potions, Spawner.lives, Spawner.snowBalls })
            {
                list.ForEach(Object.Destroy);
                list.Clear();
            }
        }
    }

    static GameObject Place(GameObject prefab, float dx, float dy)
    {
        Vector3 body = Body.transform.position;
        return Object.Instantiate(prefab, new Vector3(body.x + dx, body.y + dy, 0), Quaternion.identity);
    }

    static string TextOf<T>()
    {
        return Object.FindObjectsOfType<T>().OfType<Component>().Single().GetComponent<Text>().text;
    }

    [Fact]
    public void StartGameRunsTheFallWithScoreAndLives()
    {
        Fresh("MainMenu");
        Program.Run("startGame");
        Program.Run("wait 30");
        Assert.Equal("EscenaMaster", Engine.sceneName);
        Assert.True(Body.transform.position.y < -0.5f);
        Assert.Contains("| Score: 2 | ×3 |", Program.Screen());
    }

    [Fact]
    public void HelpOpensTheHelpScreen()
    {
        Fresh("MainMenu");
        Program.Run("help");
        Assert.Equal("HelpScreen", Engine.sceneName);
    }

    [Fact]
    public void GoBackReturnsToTheMainMenu()
    {
        Fresh("HelpScreen");
        Program.Run("goBack");
        Assert.Equal("MainMenu", Engine.sceneName);
    }

    [Fact]
    public void QuitGameEndsTheExample()
    {
        Fresh("MainMenu");
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Console.SetIn(new StringReader("quitGame\nhelp\n"));
        Program.Main();
        Assert.True(Application.hasQuit);
        Assert.DoesNotContain("HelpScreen", output.ToString());
        Application.hasQuit = false;
    }

    [Fact]
    public void MusicStartsOnceAndAnUnknownSoundOnlyWarns()
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Fresh("MainMenu");
        Program.Run("help");
        Program.Run("goBack");
        Program.Run("wait 1");
        AudioManager.instance.Play("Applause", 0f);
        Assert.Single(Object.FindObjectsOfType<AudioManager>());
        Assert.Equal(new[]
        {
            "audio: ThemeIntro plays in 0 s at volume 0.75",
            "audio: ThemeLoop plays in 66.977 s at volume 0.75, looping",
            "warning: Sound: Applause not found!"
        }, output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
    }

    [Fact]
    public void SteeringPushesTheFallingPlayerAndFlipsTheSprite()
    {
        Fresh("EscenaMaster", true);
        Program.Run("left 20");
        Rigidbody2D body = Body.GetComponent<Rigidbody2D>();
        // From rest the first push counts as a direction change.
        Assert.Equal(-(Player.directionChangeForce + 19 * Player.horizontalForce) * 0.02f, body.velocity.x, 3);
        Assert.True(Body.GetComponent<SpriteRenderer>().flipX);
        Assert.Equal(Player.maxVerticalVel - 9.81f * 0.02f, body.velocity.y, 3);
    }

    [Fact]
    public void MovementBranchesCenterTurnAndStop()
    {
        Fresh("EscenaMaster", true);
        Rigidbody2D body = Body.GetComponent<Rigidbody2D>();
        Program.Run("right 10");
        float speed = body.velocity.x;
        Assert.Equal(10 * Player.horizontalForce * 0.02f, speed, 3);
        Program.Run("wait 1");
        Assert.Equal(speed - Player.centeringForce * 0.02f, body.velocity.x, 3);
        Program.Run("left 1");
        Assert.Equal(speed - (Player.centeringForce + Player.directionChangeForce) * 0.02f, body.velocity.x, 3);
        Program.Run("wait 1");
        Assert.Equal(0f, body.velocity.x);
    }

    [Fact]
    public void DifficultyRisesEveryTimeDelta()
    {
        Fresh("EscenaMaster", true);
        float gap = Spawner.spawnRate;
        Program.Run("wait 260");
        Assert.Equal(Player.initialMaxVerticalVel + Player.speedIncrease, Player.maxVerticalVel, 4);
        Assert.Equal(Player.initialHorizontalForce + Player.forceIncrease, Player.horizontalForce, 4);
        Assert.Equal(gap - 0.015f, Spawner.spawnRate, 4);
    }

    [Fact]
    public void SpawnGapStopsAtAQuarterSecond()
    {
        Fresh("EscenaMaster");
        for (int i = 0; i < 100; i++)
        {
            Spawner.increaseEnemyGenRatio();
        }
        Assert.Equal(0.25f, Spawner.spawnRate);
    }

    [Fact]
    public void CameraFollowsThePlayer()
    {
        Fresh("EscenaMaster", true);
        Body.transform.position = new Vector3(1, -20, 0);
        Engine.Step();
        Vector3 camera = GameObject.Find("Main Camera").transform.position;
        Assert.Equal((0f, -23f, -4f), (camera.x, camera.y, camera.z));
    }

    [Fact]
    public void BackgroundTilesLeapfrog()
    {
        Fresh("EscenaMaster", true);
        Transform first = GameObject.Find("Background1").transform, second = GameObject.Find("Background2").transform;
        Body.transform.position = new Vector3(0, -13, 0);
        Engine.Step();
        Assert.Equal((-30f, -15f), (first.position.y, second.position.y));
        Body.transform.position = new Vector3(0, -28, 0);
        Engine.Step();
        Assert.Equal((-30f, -45f), (first.position.y, second.position.y));
    }

    [Fact]
    public void ObstaclesSpawnBelowThePlayerAndGrowWithTheSizeState()
    {
        Fresh("EscenaMaster");
        GameObject enemy = Assert.Single(Spawner.enemies);
        Assert.Contains(enemy.name, new[] { "Bear(Clone)", "Tree(Clone)", "Stone(Clone)", "MortarMarker(Clone)" });
        Assert.Equal(enemy.name == "MortarMarker(Clone)" ? -8f : -10f, enemy.transform.position.y);

        SpawnEnemies s = Spawner;
        RandomGenerator generator = new RandomGenerator(s.screenSize, s.verticalDistanceFromPlayer, s.BearGameObject, s.StoneObstacle, s.TreeObstacle, s.StarScore, s.SlowDownPotion, s.Live, s.SnowBallObstacle);
        Vector3 stone = s.StoneObstacle.transform.localScale, tree = s.TreeObstacle.transform.localScale;
        for (int i = 0; i < 100; i++)
        {
            GameObject element = generator.GenerateEnemy(4).element;
            Vector3 size = element.transform.localScale;
            if (element == s.StoneObstacle)
            {
                Assert.Equal((stone.x + 0.04f, stone.y + 0.04f), (size.x, size.y));
            }
            else if (element == s.TreeObstacle)
            {
                Assert.Equal((tree.x + 0.04f, tree.y + 0.12f), (size.x, size.y));
            }
        }
    }

    [Fact]
    public void SizeStateStaysInRangeAndOneMortarMarkerAtMost()
    {
        Fresh("EscenaMaster", true);
        GameObject marker = Resources.Load("Obstacles/Mortar/MortarMarker", typeof(GameObject)) as GameObject;
        Spawner.enemies.Add(Place(marker, 0, -8));
        Spawner.spawnRate = 0;
        Time.time += 1000;
        for (int i = 0; i < 60; i++)
        {
            Engine.Step();
            Assert.InRange(Spawner.markovSizeState, 0, 4);
            Assert.Single(Spawner.enemies, e => e.name == "MortarMarker(Clone)");
        }
        Assert.True(Spawner.enemies.Count > 50);
    }

    [Fact]
    public void StarsSpawnInZigzaggingGroupsOfFive()
    {
        Fresh("EscenaMaster");
        Assert.Equal(new[] { 1f, 2f, 3f, 2f, 1f }, Spawner.coins.Select(c => c.transform.position.x));
        Assert.Equal(new[] { -10, -10.4, -10.8, -11.2, -11.6 }, Spawner.coins.Select(c => Math.Round(c.transform.position.y, 2)));
    }

    [Fact]
    public void PotionsLivesAndSnowballsSpawnOnTheirOwnTimers()
    {
        Fresh("EscenaMaster");
        GameObject snowBall = Assert.Single(Spawner.snowBalls);
        float height = snowBall.transform.position.y;
        Assert.True(height > Body.transform.position.y + 5);
        Time.time += 6;
        Engine.Step();
        Assert.True(snowBall.transform.position.y < height);
        Assert.Equal((1, 1, 2), (Spawner.potions.Count, Spawner.lives.Count, Spawner.snowBalls.Count));
        Time.time += 1;
        Engine.Step();
        Assert.Equal((2, 1, 2), (Spawner.potions.Count, Spawner.lives.Count, Spawner.snowBalls.Count));
    }

    [Fact]
    public void PassedElementsAreRemoved()
    {
        Fresh("EscenaMaster", true);
        GameObject near = Place(Spawner.StarScore, 0, 9);
        Spawner.coins.AddRange(new[] { near, Place(Spawner.StarScore, 0, 11) });
        Spawner.snowBalls.Add(Place(Spawner.SnowBallObstacle, 0, -11));
        Engine.Step();
        Assert.Equal(new[] { near }, Spawner.coins);
        Assert.Empty(Spawner.snowBalls);
        Assert.Single(Object.FindObjectsOfType<CoinScript>());
        Assert.Empty(Object.FindObjectsOfType<snowball>());
    }

    [Fact]
    public void BearsChaseThePlayer()
    {
        Fresh("EscenaMaster", true);
        GameObject bear = Place(Spawner.BearGameObject, 1, -5);
        Engine.Step();
        Assert.Equal(1 - bear.GetComponent<BearScript>().speedX, bear.transform.position.x, 4);
    }

    [Fact]
    public void MortarMarkerBouncesFlashesFasterAndExplodes()
    {
        Fresh("EscenaMaster", true);
        GameObject marker = Place(Resources.Load("Obstacles/Mortar/MortarMarker", typeof(GameObject)) as GameObject, 2.8f, -8);
        Spawner.enemies.Add(marker);
        Renderer renderer = marker.GetComponent<Renderer>();
        List<int> shown = new List<int> { 0 };
        float left = 0, right = 0;
        for (int i = 0; i < 1000 && Spawner.enemies.Contains(marker); i++)
        {
            Engine.Step();
            left = Math.Min(left, marker.transform.position.x);
            right = Math.Max(right, marker.transform.position.x);
            if (renderer.enabled)
            {
                shown[shown.Count - 1]++;
            }
            else if (shown[shown.Count - 1] > 0)
            {
                shown.Add(0);
            }
        }
        Assert.InRange(left, -2.9f, -2.8f);
        Assert.InRange(right, 2.8f, 2.9f);
        Assert.True(shown.Count > 3);
        Assert.True(shown.Zip(shown.Skip(1)).Take(shown.Count - 2).All(pair => pair.Second < pair.First));

        GameObject explosion = Assert.Single(Spawner.enemies);
        Assert.Equal("MortarExplosion(Clone)", explosion.name);
        explosion.transform.position = Body.transform.position;
        Engine.Step();
        Assert.Equal(2, Player.lives);
    }

    [Fact]
    public void HitsCostALifeAndTheLastEndsTheRun()
    {
        Fresh("EscenaMaster", true);
        Spawner.enemies.Add(Place(Spawner.StoneObstacle, 0, -0.2f));
        Engine.Step();
        Assert.Equal((2, 2), (Player.lives, LivesScript.livesNumber));
        Assert.Empty(Spawner.enemies);
        Assert.Empty(Object.FindObjectsOfType<ObstacleScript>());

        Player.lives = 1;
        Spawner.enemies.Add(Place(Spawner.TreeObstacle, 0, -0.2f));
        Engine.Step();
        Assert.Equal("MainMenu", Engine.sceneName);
    }

    [Fact]
    public void StarsScoreTen()
    {
        Fresh("EscenaMaster", true);
        Spawner.coins.Add(Place(Spawner.StarScore, 0, -0.2f));
        Engine.Step();
        Assert.Equal(10, (int)ScoreScript.scoreValue);
        Assert.Empty(Spawner.coins);
        Assert.Empty(Object.FindObjectsOfType<CoinScript>());
    }

    [Fact]
    public void LivesAddALifeToPlayerAndDisplay()
    {
        Fresh("EscenaMaster", true);
        Spawner.lives.Add(Place(Spawner.Live, 0, -0.2f));
        Engine.Step();
        Engine.Step();
        Assert.Equal(4, Player.lives);
        Assert.Equal("×4", TextOf<LivesScript>());
        Assert.Empty(Spawner.lives);
    }

    [Fact]
    public void PotionsUndoDifficultySteps()
    {
        Fresh("EscenaMaster", true);
        Player.timePassedForDifficulty = 3;
        float speed = Player.maxVerticalVel, force = Player.horizontalForce;
        Spawner.potions.Add(Place(Spawner.SlowDownPotion, 0, -0.2f));
        Engine.Step();
        Assert.Equal(speed - Player.slowDownForce * Player.speedIncrease, Player.maxVerticalVel, 4);
        Assert.Equal(force - Player.slowDownForce * Player.forceIncrease, Player.horizontalForce, 4);
        Assert.Equal(0f, Player.timePassedForDifficulty);
        Assert.Empty(Spawner.potions);
    }

    [Fact]
    public void SnowballsEndTheRunWhateverTheLives()
    {
        Fresh("EscenaMaster", true);
        Place(Spawner.SnowBallObstacle, 0, 0.1f);
        Engine.Step();
        Assert.Equal("MainMenu", Engine.sceneName);
    }

    [Fact]
    public void SteeringOffTheSideEndsTheRun()
    {
        Fresh("EscenaMaster", true);
        Program.Run("right 80");
        Assert.Equal("MainMenu", Engine.sceneName);
    }

    [Fact]
    public void ScoreRisesFourPointsASecond()
    {
        Fresh("EscenaMaster", true);
        Program.Run("wait 59");
        Assert.Equal("Score: 4", TextOf<ScoreScript>());
    }

    [Fact]
    public void HigherScoreIsKeptAsHighScore()
    {
        Fresh("EscenaMaster", true);
        ScoreScript.scoreValue = 57.9f;
        Place(Spawner.SnowBallObstacle, 0, 0.1f);
        Program.Run("wait 2");
        Assert.Equal("High score: 57", TextOf<HighScoreScript>());
        Program.Run("startGame");
        Program.Run("right 80");
        Assert.Equal("High score: 57", TextOf<HighScoreScript>());
    }

    [Fact]
    public void LivesShowFromTheFirstFrame()
    {
        Fresh("EscenaMaster");
        Assert.Equal("×3", TextOf<LivesScript>());
    }
}
