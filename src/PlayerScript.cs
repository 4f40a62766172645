/*
 * Controls the player's fall and steering and tracks their lives. Each frame it first raises
 * difficulty on a timer, then clamps vertical velocity, then applies a horizontal force chosen
 * from the input and the current x velocity, and finally ends the run if the sprite is off-screen.
 * It shares state with the spawner, score, high score and lives display through static fields and
 * calls to the RandomSpawner object. Collisions cost a life, and the last life returns to the
 * menu. Slow-down pickups undo a number of difficulty steps.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerScript : MonoBehaviour
{
    /// <summary>
    /// The initial* fields hold the starting values. maxVerticalVel and the three forces are the
    /// live values that difficulty steps and slowDown change.
    /// </summary>
    public float maxVerticalVel, horizontalForce, centeringForce, directionChangeForce, lastPressedDirection, timePassedForDifficulty, increaseDifficultyTimeDelta,forceIncrease,speedIncrease;
    public float initialMaxVerticalVel, initialHorizontalForce, initialCenteringForce, initialDirectionChangeForce;
    public float slowDownForce;

    private int frames;

    public int lives;
    // Start is called before the first frame update
    void Start()
    {
        frames = 0;
        maxVerticalVel = initialMaxVerticalVel;
        horizontalForce = initialHorizontalForce;
        centeringForce = initialCenteringForce;
        directionChangeForce = initialDirectionChangeForce;
        LivesScript.UpdateLivesNumber(lives);
    }

    // Update is called once per frame
    void Update()
    {
        //initial frame count for out of bound sceneloader
        frames++;

        //increase difficulty of game overtime
        if(timePassedForDifficulty > increaseDifficultyTimeDelta)
        {
            // Each step also shortens the spawner's obstacle interval, so the player gets faster
            // and obstacles come more often together.
            increaseSpeed();
            //Increase obstacle frequency
            GameObject.Find("RandomSpawner").GetComponent<SpawnEnemies>().increaseEnemyGenRatio();
            timePassedForDifficulty = 0;
        }
        else
        {
            timePassedForDifficulty += Time.deltaTime;
        }

        LimitYSpeed();
        MovementLogic();
        CheckOutOfBounds();
    }

    void increaseSpeed()
    {
        maxVerticalVel += speedIncrease;
        horizontalForce += forceIncrease;
        centeringForce += forceIncrease;
        directionChangeForce += forceIncrease;
    }

    private void LimitYSpeed()
    {
        // maxVerticalVel acts as a floor on y velocity: any lower value, such as a faster downward
        // speed when the floor is negative, is raised to it.
        if (gameObject.GetComponent<Rigidbody2D>().velocity.y < maxVerticalVel)
        {
            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(gameObject.GetComponent<Rigidbody2D>().velocity.x, maxVerticalVel);
        }
    }

    private void MovementLogic()
    {
        // Keeps the last nonzero axis value, so centering and braking still know the previous
        // direction after the key is released.
        lastPressedDirection = Input.GetAxis("Horizontal") != 0 ? Input.GetAxis("Horizontal") : lastPressedDirection;
        float forceToApply = 0;

        // Pressing against the current motion uses directionChangeForce toward the pressed side.
        // DifferentSign counts 0 as positive, so at rest, pressing left takes this branch.
        if (Input.GetAxis("Horizontal") != 0 && DifferentSign(this.GetComponent<Rigidbody2D>().velocity.x, lastPressedDirection))
        {
            forceToApply = (lastPressedDirection > 0 ? 1 : -1) * directionChangeForce;
        }
        else if (Input.GetAxis("Horizontal") != 0)
        {
            forceToApply = (Input.GetAxis("Horizontal") > 0 ? 1 : -1) * horizontalForce;
            if (this.GetComponent<Rigidbody2D>().velocity.x < 0)
            {
                // The sprite faces the actual x velocity, not the pressed direction.
                gameObject.GetComponent<SpriteRenderer>().flipX = true;
            } else
            {
                gameObject.GetComponent<SpriteRenderer>().flipX = false;
            }
        }
        else if (Input.GetAxis("Horizontal") == 0 && Math.Abs(this.GetComponent<Rigidbody2D>().velocity.x) > 0 && !DifferentSign(this.GetComponent<Rigidbody2D>().velocity.x, lastPressedDirection))
        {
            // With no input and still drifting the same way as the last press, a centering force
            // pushes against that direction.
            forceToApply = (lastPressedDirection > 0 ? -1 : 1) * centeringForce;
        }
        else if (Input.GetAxis("Horizontal") == 0 && DifferentSign(this.GetComponent<Rigidbody2D>().velocity.x, lastPressedDirection))
        {
            //Deaccelerate on direction change
            this.GetComponent<Rigidbody2D>().velocity = new Vector2(0, this.GetComponent<Rigidbody2D>().velocity.y);
        }
        ApplyHorizontalForce(forceToApply);
    }

    private bool DifferentSign(float number1, float number2)
    {
        // Zero is treated as positive. Example: (0, -1) gives true and (0, 1) gives false.
        return (number1 >= 0 && number2 < 0) || (number1 < 0 && number2 >= 0);
    }

    private void ApplyHorizontalForce(float force)
    {
        gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(force, 0));
        
    }

    private void CheckOutOfBounds()
    {
        bool isVisible = this.GetComponent<SpriteRenderer>().isVisible;
        //change scene if out of bounds
       if (!isVisible)
        {
            KillPlayer();
            // KillPlayer still runs on every invisible frame. The scene loads only once more than
            // one frame has passed, so a sprite not yet rendered on the first frame does not end
            // the run.
            if(frames > 1)
            {
                SceneManager.LoadScene("MainMenu");
            }
        }
    }

    public void KillPlayer()
    {
        this.GetComponent<Rigidbody2D>().velocity = Vector3.zero;

        //save highest score ever
        if (ScoreScript.scoreValue > HighScoreScript.highscoreValue)
        {
            // The high score is kept in a static field, so it survives the scene reload that
            // follows.
            HighScoreScript.highscoreValue = ScoreScript.scoreValue;
        }
        ScoreScript.scoreValue = 0;
        // The display is reset to 3, but the lives field on this component is not changed here.
        LivesScript.UpdateLivesNumber(3);
        GameObject.Find("RandomSpawner").GetComponent<SpawnEnemies>().resetObstaclesSize();
        GameObject.Find("RandomSpawner").GetComponent<SpawnEnemies>().resetEnemyGenerationRatio();
        GameObject.Find("RandomSpawner").GetComponent<SpawnEnemies>().deleteAllEnemies();
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        // Every collision costs a life, whatever it hits. On the last life, the run is reset and
        // the menu is loaded.
        if (lives == 1)
        {
            KillPlayer();
            SceneManager.LoadScene("MainMenu");
        }
        else
        {
            lives--;
            LivesScript.UpdateLivesNumber(lives);
        }
    }

    public void slowDown()
    {
        // slowDownForce counts whole difficulty steps to undo. Example: 2 subtracts twice
        // speedIncrease and twice forceIncrease, and the timer restarts so the next step is a full
        // interval away.
        maxVerticalVel -= slowDownForce * speedIncrease;
        horizontalForce -= slowDownForce * forceIncrease;
        centeringForce -= slowDownForce * forceIncrease;
        directionChangeForce -= slowDownForce * forceIncrease;
        timePassedForDifficulty = 0;
    }


}
