/*
 * Removes its own object as soon as the primary mouse button or touch is released.
 */
using UnityEngine;


public class JoyStick : MonoBehaviour {

	public GameObject InPad;

	public static float CurrentGamePadX;
	public static float CurrentGamePadY;

	void Start () {
	
	}

	void Update () {
		if (Input.GetMouseButtonUp(0)) {
			Destroy(this.gameObject);
		}
	}
}
