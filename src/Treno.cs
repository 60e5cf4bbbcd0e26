/*
 * Plays a single bounce each time DoTheAnim is set. The object rises at 5 units per second to y =
 * 8, then falls until it snaps to y = 4.2. At that point it clears DoTheAnim and sets GoUp again
 * for the next bounce. It holds still while the game is over or paused.
 */
using UnityEngine;

public class Treno : MonoBehaviour
{
    public bool DoTheAnim;

    private bool GoUp;

    private void Start()
    {
        this.DoTheAnim = false;
        this.GoUp = true;
    }

    private void Update()
    {
        if (!GameEngine.GameOver && !HUDManager.InPause && this.DoTheAnim)
        {
            if (this.GoUp)
            {
                base.transform.position = new Vector3(base.transform.position.x, base.transform.position.y + 5f * Time.deltaTime, base.transform.position.z);
                if (base.transform.position.y >= 8f)
                {
                    this.GoUp = false;
                }
            }
            // This is not an else, so on the frame the top is reached the object already starts
            // falling.
            if (!this.GoUp)
            {
                base.transform.position = new Vector3(base.transform.position.x, base.transform.position.y - 5f * Time.deltaTime, base.transform.position.z);
                if (base.transform.position.y <= 4.2f)
                {
                    base.transform.position = new Vector3(base.transform.position.x, 4.2f, base.transform.position.z);
                    this.DoTheAnim = false;
                    this.GoUp = true;
                }
            }
        }
    }
}
