/*
 * Loads the game scene when a mouse press lands on a layer 8 collider, found with a 2D raycast
 * from the pressed point.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class Play : MonoBehaviour {

	
	void Start () {

    }
	
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			Vector3 screenPos = Input.mousePosition;
			screenPos.z = -20;
			Vector3 pos = Camera.main.ScreenToWorldPoint(screenPos);
			RaycastHit2D hit = Physics2D.Raycast(pos,transform.forward,100f,256);
			if (hit) {
				SceneManager.LoadScene("Day Hero");
			}
		}
	}
}
