// The scenes and prefabs that Unity would load from files, built in code with the inspector's values.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        GameObject stone = Element<ObstacleScript>("Stone", 0.4f, false);
        GameObject tree = Element<ObstacleScript>("Tree", 0.4f, false);
        GameObject bear = Element<BearScript>("Bear", 0.4f, false);
        bear.GetComponent<BearScript>().speedX = 0.02f;
        GameObject snowBall = Element<snowball>("SnowBall", 0.25f, true);
        snowBall.AddComponent<Rigidbody2D>();
        GameObject star = Element<CoinScript>("Star", 0.25f, true);
        GameObject potion = Element<SlowDownScript>("SlowDownPotion", 0.25f, true);
        GameObject live = Element<LiveScript>("Live", 0.25f, true);

        GameObject mortarMarker = new GameObject("MortarMarker");
        MortarMarkerScript marker = mortarMarker.AddComponent<MortarMarkerScript>();
        marker.movementSpeed = 0.05f;
        marker.distanceFromPlayer = 4;
        marker.timeToFlash = 0.6f;
        marker.timeDisabled = 0.2f;
        marker.increaseFlashingSpeed = 0.1f;
        marker.MortarExplosion = Element<ObstacleScript>("MortarExplosion", 0.6f, false);
        mortarMarker.AddComponent<SpriteRenderer>();
        Resources.prefabs["Obstacles/Mortar/MortarMarker"] = mortarMarker;

        Engine.scenes["MainMenu"] = () =>
        {
            new GameObject("MainMenu").AddComponent<MainMenuScript>();
            GameObject highScore = new GameObject("HighScore");
            highScore.AddComponent<Text>();
            highScore.AddComponent<HighScoreScript>();
            AudioManager audio = new GameObject("AudioManager").AddComponent<AudioManager>();
            audio.sounds = new Sound[]
            {
                new Sound { name = "ThemeIntro", clip = new AudioClip { name = "ThemeIntro" } },
                new Sound { name = "ThemeLoop", clip = new AudioClip { name = "ThemeLoop" }, loop = true }
            };
        };

        Engine.scenes["HelpScreen"] = () => new GameObject("HelpScreen").AddComponent<HelpScreenScript>();

        Engine.scenes["EscenaMaster"] = () =>
        {
            GameObject mainCamera = new GameObject("Main Camera");
            mainCamera.transform.position = new Vector3(0, -3, -4);
            Camera camera = mainCamera.AddComponent<Camera>();
            camera.orthographicSize = 5;
            camera.aspect = 9f / 16f;
            mainCamera.AddComponent<CameraScript>().playerCamerOffset = -3;

            GameObject body = new GameObject("Body");
            PlayerScript player = body.AddComponent<PlayerScript>();
            player.initialMaxVerticalVel = -3;
            player.initialHorizontalForce = 5;
            player.initialCenteringForce = 3;
            player.initialDirectionChangeForce = 10;
            player.increaseDifficultyTimeDelta = 5;
            player.forceIncrease = 0.5f;
            player.speedIncrease = -0.2f;
            player.slowDownForce = 2;
            player.lives = 3;
            body.AddComponent<Rigidbody2D>();
            body.AddComponent<SpriteRenderer>();
            body.AddComponent<Collider2D>().radius = 0.3f;

            SpawnEnemies spawner = new GameObject("RandomSpawner").AddComponent<SpawnEnemies>();
            spawner.StoneObstacle = stone;
            spawner.BearGameObject = bear;
            spawner.TreeObstacle = tree;
            spawner.SnowBallObstacle = snowBall;
            spawner.StarScore = star;
            spawner.SlowDownPotion = potion;
            spawner.Live = live;
            spawner.spawnRate = 1;
            spawner.coinSpawnRate = 3;
            spawner.potionSpawnRate = 7;
            spawner.livesSpawnRate = 9;
            spawner.snowBallSpawnRate = 6;
            spawner.verticalDistanceFromPlayer = 10;

            BackgroundScript background = new GameObject("Background").AddComponent<BackgroundScript>();
            background.BG1 = new GameObject("Background1").transform;
            background.BG1.position = new Vector3(0, 0, 10);
            background.BG2 = new GameObject("Background2").transform;
            background.BG2.position = new Vector3(0, -15, 10);
            background.camera = mainCamera.transform;

            GameObject score = new GameObject("Score");
            score.AddComponent<Text>();
            score.AddComponent<ScoreScript>();
            GameObject lives = new GameObject("Lives");
            lives.AddComponent<Text>();
            lives.AddComponent<LivesScript>();
        };
    }

    // A prefab with its script and a circle collider; blank art.
    static GameObject Element<T>(string name, float radius, bool isTrigger) where T : MonoBehaviour, new()
    {
        GameObject element = new GameObject(name);
        element.AddComponent<T>();
        Collider2D collider = element.AddComponent<Collider2D>();
        collider.radius = radius;
        collider.isTrigger = isTrigger;
        return element;
    }
}
