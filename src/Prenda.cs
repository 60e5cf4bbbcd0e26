/*
 * Raises an object at 5 units per second until it passes y = -3.7, and holds it still while
 * GameEngine reports game over or HUDManager reports a pause. Above that height it matches its x
 * against four lane positions: -2.1, -0.7, 0.7 and 2.1. It destroys itself once Player's counter
 * for its lane reaches 2, and at the same moment it clears GameEngine's matching ObjectInRoll
 * flag. On its first frame above the line it resets that lane's counter to 0.
 */
using System;
using UnityEngine;

public class Prenda : MonoBehaviour
{
    /// <summary>
    /// Set in Start and cleared after the first frame above y = -3.7, so the lane counter is reset
    /// only once.
    /// </summary>
    private bool FirstTime;

    private void Start()
    {
        this.FirstTime = true;
    }

    private void Update()
    {
        if (!GameEngine.GameOver && !HUDManager.InPause)
        {
            // Once above -3.7 the object stops rising, because this branch returns before the
            // movement line at the end of Update.
            if (base.transform.position.y > -3.7f)
            {
                // The lane is picked by exact x equality, so an x that matches none of the four
                // values is never destroyed here.
                if (base.transform.position.x == -2.1f && Player.VarBotRoll1 >= 2)
                {
                    GameEngine.ObjectInRoll1 = false;
                    UnityEngine.Object.Destroy(base.gameObject);
                }
                else if (base.transform.position.x == -0.7f && Player.VarBotRoll2 >= 2)
                {
                    GameEngine.ObjectInRoll2 = false;
                    UnityEngine.Object.Destroy(base.gameObject);
                }
                else if (base.transform.position.x == 0.7f && Player.VarBotRoll3 >= 2)
                {
                    GameEngine.ObjectInRoll3 = false;
                    UnityEngine.Object.Destroy(base.gameObject);
                }
                else if (base.transform.position.x == 2.1f && Player.VarBotRoll4 >= 2)
                {
                    GameEngine.ObjectInRoll4 = false;
                    UnityEngine.Object.Destroy(base.gameObject);
                }
                // This still runs on a frame where Destroy was just called, because Unity removes
                // the object only after the current update. The lane counter is therefore reset
                // even then.
                if (this.FirstTime)
                {
                    if (base.transform.position.x == -2.1f)
                    {
                        Player.VarBotRoll1 = 0;
                    }
                    else if (base.transform.position.x == -0.7f)
                    {
                        Player.VarBotRoll2 = 0;
                    }
                    else if (base.transform.position.x == 0.7f)
                    {
                        Player.VarBotRoll3 = 0;
                    }
                    else if (base.transform.position.x == 2.1f)
                    {
                        Player.VarBotRoll4 = 0;
                    }
                    this.FirstTime = false;
                }
                return;
            }
            base.transform.position = new Vector3(base.transform.position.x, base.transform.position.y + 5f * Time.deltaTime, base.transform.position.z);
        }
    }
}
