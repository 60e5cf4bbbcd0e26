/*
 * Runs one snowball that crosses a row horizontally. Start picks an edge at random, either x = -4
 * moving right or x = 4 moving left, and a speed from 1 to 3 units per second. For the two fastest
 * speeds it also spawns a warning object for half a second. Update moves and spins the ball while
 * the game is neither over nor paused. Once the ball passes x = ±5, Update clears the GameEngine
 * SnowBallInRoll flag that matches its exact y and destroys the ball. The nine rows run from y =
 * 2.15 down to -2.25 in steps of 0.55.
 */
using System;
using UnityEngine;

public class SnowBall : MonoBehaviour
{
    /// <summary>
    /// True means the ball starts at x = 4 and moves toward negative x; false means it starts at x
    /// = -4 and moves toward positive x.
    /// </summary>
    private bool GoingToLeft;

    /// <summary>
    /// Horizontal speed in units per second, always one of 1, 1.5, 2, 2.5 or 3.
    /// </summary>
    private float Speed;

    /// <summary>
    /// Transform that is moved and whose x and y are tested; the spin in Update is applied to this
    /// component's own transform instead.
    /// </summary>
    public Transform BolaDeNeve;

    public GameObject Warning;

    /// <summary>
    /// Warning instance from Start. It stays null for the three slower speeds, which is why Update
    /// checks it before destroying it.
    /// </summary>
    private GameObject ThisWarning;

    /// <summary>
    /// Seconds left before the warning is removed. It stays 0 when no warning was spawned, so the
    /// removal branch runs from the first frame.
    /// </summary>
    private float WarningTimer;

    private void Start()
    {
        // With int arguments Range excludes the upper bound, so this gives 1 or 2 with equal odds
        // and one of the two branches below always runs.
        int randomValue = UnityEngine.Random.Range(1, 3);
        if (randomValue == 1)
        {
            this.GoingToLeft = false;
            this.BolaDeNeve.transform.position = new Vector3(-4f, this.BolaDeNeve.transform.position.y, this.BolaDeNeve.transform.position.z);
        }
        if (randomValue == 2)
        {
            this.GoingToLeft = true;
            this.BolaDeNeve.transform.position = new Vector3(4f, this.BolaDeNeve.transform.position.y, this.BolaDeNeve.transform.position.z);
        }
        // Gives 1 to 5 with equal odds, mapped to 1 + 0.5 * (randomValue - 1) units per second. For
        // example, 4 gives 2.5.
        randomValue = UnityEngine.Random.Range(1, 6);
        if (randomValue == 1)
        {
            this.Speed = 1f;
        }
        if (randomValue == 2)
        {
            this.Speed = 1.5f;
        }
        if (randomValue == 3)
        {
            this.Speed = 2f;
        }
        if (randomValue == 4)
        {
            this.Speed = 2.5f;
        }
        if (randomValue == 5)
        {
            this.Speed = 3f;
        }
        // Only speeds 2.5 and 3 get a warning. It is placed at x = ±2.4 on the side the ball
        // enters from, at the ball's y and with z lowered by 0.1.
        if (randomValue >= 4)
        {
            if (!this.GoingToLeft)
            {
                this.ThisWarning = UnityEngine.Object.Instantiate(this.Warning, new Vector3(-2.4f, this.BolaDeNeve.transform.position.y, this.BolaDeNeve.transform.position.z - 0.1f), Quaternion.identity);
            }
            if (this.GoingToLeft)
            {
                this.ThisWarning = UnityEngine.Object.Instantiate(this.Warning, new Vector3(2.4f, this.BolaDeNeve.transform.position.y, this.BolaDeNeve.transform.position.z - 0.1f), Quaternion.identity);
            }
            // The countdown only advances in unpaused frames, so the warning lasts 0.5 s of play
            // time.
            this.WarningTimer = 0.5f;
        }
    }

    private void Update()
    {
        // Everything freezes while the game is over or paused, including the warning countdown.
        if (!GameEngine.GameOver && !HUDManager.InPause)
        {
            if (this.GoingToLeft)
            {
                this.BolaDeNeve.transform.position = new Vector3(this.BolaDeNeve.transform.position.x - this.Speed * Time.deltaTime, this.BolaDeNeve.transform.position.y, this.BolaDeNeve.transform.position.z);
                // Rotation is 10 degrees per frame and is not scaled by deltaTime, so the spin
                // rate follows the frame rate.
                base.transform.Rotate(0f, 0f, 10f);
                // Past x = -5 the ball has left the play area. Its row is found by exact y; for
                // example, y = 0.5 clears SnowBallInRoll4. A y matching no row clears no flag, but
                // the ball is still destroyed.
                if (this.BolaDeNeve.transform.position.x <= -5f)
                {
                    if (this.BolaDeNeve.transform.position.y == 2.15f)
                    {
                        GameEngine.SnowBallInRoll1 = false;
                    }
                    else if (this.BolaDeNeve.transform.position.y == 1.6f)
                    {
                        GameEngine.SnowBallInRoll2 = false;
                    }
                    else if (this.BolaDeNeve.transform.position.y == 1.05f)
                    {
                        GameEngine.SnowBallInRoll3 = false;
                    }
                    else if (this.BolaDeNeve.transform.position.y == 0.5f)
                    {
                        GameEngine.SnowBallInRoll4 = false;
                    }
                    else if (this.BolaDeNeve.transform.position.y == -0.05f)
                    {
                        GameEngine.SnowBallInRoll5 = false;
                    }
                    else if (this.BolaDeNeve.transform.position.y == -0.6f)
                    {
                        GameEngine.SnowBallInRoll6 = false;
                    }
                    else if (this.BolaDeNeve.transform.position.y == -1.15f)
                    {
                        GameEngine.SnowBallInRoll7 = false;
                    }
                    else if (this.BolaDeNeve.transform.position.y == -1.7f)
                    {
                        GameEngine.SnowBallInRoll8 = false;
                    }
                    else if (this.BolaDeNeve.transform.position.y == -2.25f)
                    {
                        GameEngine.SnowBallInRoll9 = false;
                    }
                    UnityEngine.Object.Destroy(base.gameObject);
                }
            }
            else if (!this.GoingToLeft)
            {
                this.BolaDeNeve.transform.position = new Vector3(this.BolaDeNeve.transform.position.x + this.Speed * Time.deltaTime, this.BolaDeNeve.transform.position.y, this.BolaDeNeve.transform.position.z);
                base.transform.Rotate(0f, 0f, -10f);
                // This mirrors the leftward branch: the ball exits at x = 5 and clears the same
                // row flags.
                if (this.BolaDeNeve.transform.position.x >= 5f)
                {
                    if (this.BolaDeNeve.transform.position.y == 2.15f)
                    {
                        GameEngine.SnowBallInRoll1 = false;
                    }
                    else if (this.BolaDeNeve.transform.position.y == 1.6f)
                    {
                        GameEngine.SnowBallInRoll2 = false;
                    }
                    else if (this.BolaDeNeve.transform.position.y == 1.05f)
                    {
                        GameEngine.SnowBallInRoll3 = false;
                    }
                    else if (this.BolaDeNeve.transform.position.y == 0.5f)
                    {
                        GameEngine.SnowBallInRoll4 = false;
                    }
                    else if (this.BolaDeNeve.transform.position.y == -0.05f)
                    {
                        GameEngine.SnowBallInRoll5 = false;
                    }
                    else if (this.BolaDeNeve.transform.position.y == -0.6f)
                    {
                        GameEngine.SnowBallInRoll6 = false;
                    }
                    else if (this.BolaDeNeve.transform.position.y == -1.15f)
                    {
                        GameEngine.SnowBallInRoll7 = false;
                    }
                    else if (this.BolaDeNeve.transform.position.y == -1.7f)
                    {
                        GameEngine.SnowBallInRoll8 = false;
                    }
                    else if (this.BolaDeNeve.transform.position.y == -2.25f)
                    {
                        GameEngine.SnowBallInRoll9 = false;
                    }
                    UnityEngine.Object.Destroy(base.gameObject);
                }
            }
            // Once the timer is used up the warning is destroyed. Later frames return here too,
            // and the null check then fails because Unity makes destroyed objects compare equal to
            // null.
            if (this.WarningTimer <= 0f)
            {
                if (this.ThisWarning != null)
                {
                    UnityEngine.Object.Destroy(this.ThisWarning);
                }
                return;
            }
            this.WarningTimer -= Time.deltaTime;
        }
    }
}
