using System;
using UnityEngine;

/// <summary>
/// Goes off 5 seconds after it starts. Unless the character took it off its roller first
/// (FuiCuspido), the explosion damages the roller of its lane and frees the lane; either way the
/// bomb then destroys itself.
/// </summary>
public class BombTimer : MonoBehaviour
{
    public bool FuiCuspido;

    private float Timer;

    private void Start()
    {
        this.FuiCuspido = false;
        this.Timer = 5f;
    }

    private void Update()
    {
        if (!GameEngine.GameOver && !HUDManager.InPause)
        {
            this.Timer -= Time.deltaTime;
            if (this.Timer > 0f)
            {
                return;
            }
            // The lane is found by the same exact x match as in Prenda.
            if (!this.FuiCuspido)
            {
                if (base.transform.position.x == -2.1f)
                {
                    Player.VarBotRoll1 = 2;
                    GameEngine.ObjectInRoll1 = false;
                }
                else if (base.transform.position.x == -0.7f)
                {
                    Player.VarBotRoll2 = 2;
                    GameEngine.ObjectInRoll2 = false;
                }
                else if (base.transform.position.x == 0.7f)
                {
                    Player.VarBotRoll3 = 2;
                    GameEngine.ObjectInRoll3 = false;
                }
                else if (base.transform.position.x == 2.1f)
                {
                    Player.VarBotRoll4 = 2;
                    GameEngine.ObjectInRoll4 = false;
                }
            }
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }
}
