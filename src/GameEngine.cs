/*
 * Spawns items into four lanes and snowballs into nine rows on timers, and steps the tutorial
 * through its stages. Update does nothing while the game is over or paused. Otherwise it tries
 * once per second to place one item at the bottom of a random lane. Once the tutorial is finished,
 * it also tries every 0.2 seconds to place a snowball in a random row. Lane and row occupancy live
 * in public static flags that other scripts can read and clear, and Start resets them together
 * with GameOver and NextisBomb on every scene load.
 */
using UnityEngine;
using System;

public class GameEngine : MonoBehaviour {

	public GameObject Prenda1;
	public GameObject Prenda2;
	public GameObject Prenda3;
	public GameObject Prenda4;
	public GameObject Prenda5;
	public GameObject Prenda6;
	public GameObject Prenda7;
	public GameObject Prenda8;
	public GameObject Prenda9;
	public GameObject Prenda10;
	public GameObject Prenda11;
	public GameObject Prenda12;
	public GameObject Prenda13;
	public GameObject Prenda14;
	public GameObject Prenda15;
	public GameObject Prenda16;
	public GameObject Prenda17;
	public GameObject Prenda18;
	public GameObject Prenda19;
	public GameObject Prenda20;
	
	/// <summary>
	/// Seconds until the next lane spawn attempt; it starts at zero, so the first attempt happens
	/// on the first unpaused frame.
	/// </summary>
	private float PrendaTimer;
	
	/// <summary>
	/// One flag per lane, set when an item is placed there; a lane whose flag is set gets no new
	/// item until the flag is cleared.
	/// </summary>
	public static bool ObjectInRoll1;
	public static bool ObjectInRoll2;
	public static bool ObjectInRoll3;
	public static bool ObjectInRoll4;

	public GameObject SnowBall;

	private float SnowBallTimer;
	
	/// <summary>
	/// One flag per snowball row, set on spawn; a set row is skipped until its flag is cleared.
	/// </summary>
	public static bool SnowBallInRoll1;
	public static bool SnowBallInRoll2;
	public static bool SnowBallInRoll3;
	public static bool SnowBallInRoll4;
	public static bool SnowBallInRoll5;
	public static bool SnowBallInRoll6;
	public static bool SnowBallInRoll7;
	public static bool SnowBallInRoll8;
	public static bool SnowBallInRoll9;
	
	public static bool GameOver;
	
	/// <summary>
	/// Tutorial stage: 0 shows the first panel, 1 and 2 trigger the second and third panels, 1.5
	/// marks the second panel as shown, and 3 means finished and enables snowballs.
	/// </summary>
	public static float Tutorial;

	public GameObject FirstTutorial;
	public GameObject SecondTutorial;
	public GameObject ThirdTutorial;

	private GameObject TempTutorial;

	public GameObject Bomb;

	/// <summary>
	/// When set, the next successful lane spawn is a bomb instead of a garment, and the flag is
	/// cleared right away.
	/// </summary>
	public static bool NextisBomb;

	public AudioClip RisoMalefico;

	void Start() {

		NextisBomb = false;

		PrendaTimer = 0;
		
		ObjectInRoll1 = false;
		ObjectInRoll2 = false;
		ObjectInRoll3 = false;
		ObjectInRoll4 = false;

		SnowBallTimer = 0;
		
		SnowBallInRoll1 = false;
		SnowBallInRoll2 = false;
		SnowBallInRoll3 = false;
		SnowBallInRoll4 = false;
		SnowBallInRoll5 = false;
		SnowBallInRoll6 = false;
		SnowBallInRoll7 = false;
		SnowBallInRoll8 = false;
		SnowBallInRoll9 = false;

		GameOver = false;

		// The stage is stored as an integer and the only value written here is 3, so a finished
		// tutorial skips every panel and lets snowballs start at once.
		Tutorial = PlayerPrefs.GetInt("Tutorial",0);
		if (Tutorial == 0f) {
			TempTutorial = Instantiate(FirstTutorial, new Vector3(0f, 2f, -5.5f), Quaternion.identity);
		}
	
	}

	void Update () {

		// Stage 1 swaps the current panel for the second one and then moves to 1.5, so the swap
		// runs once instead of every frame.
		if (Tutorial == 1f) {
			if (TempTutorial != null) {
				Destroy(TempTutorial);
			}
			TempTutorial = Instantiate(SecondTutorial, new Vector3(0f, -2f, -5.5f), Quaternion.identity);
			Tutorial = 1.5f;
		} else if (Tutorial == 2f) {
			if (TempTutorial != null) {
				Destroy(TempTutorial);
			}
			TempTutorial = Instantiate(ThirdTutorial, new Vector3(0f, .5f, 8f), Quaternion.identity);
			Tutorial = 3f;
			PlayerPrefs.SetInt("Tutorial", (int)Tutorial);
		}

		if (!GameOver && !HUDManager.InPause) {
			if (PrendaTimer <= 0) {
				// Range with integer arguments excludes the upper bound, so this picks a lane from
				// 1 to 4.
				int RNDRoll = UnityEngine.Random.Range(1, 5);
				Vector3 position = Vector3.zero;
				// A lane is used only when it is free and the player's matching lane value is not
				// 2; otherwise this attempt spawns nothing but still waits the full second.
				if (RNDRoll == 1 && !ObjectInRoll1 && Player.VarBotRoll1!=2) {
					position = new Vector3(-2.1f, -5.5f, -1f);
					ObjectInRoll1 = true;
				} else if (RNDRoll == 2 && !ObjectInRoll2 && Player.VarBotRoll2!=2) {
					position = new Vector3(-.7f, -5.5f, -1f);
					ObjectInRoll2 = true;
				} else if (RNDRoll == 3 && !ObjectInRoll3 && Player.VarBotRoll3!=2) {
					position = new Vector3(.7f, -5.5f, -1f);
					ObjectInRoll3 = true;
				} else if (RNDRoll == 4 && !ObjectInRoll4 && Player.VarBotRoll4!=2) {
					position = new Vector3(2.1f, -5.5f, -1f);
					ObjectInRoll4 = true;
				} 

				// Every lane has a nonzero x, so an x of zero means no lane was chosen on this
				// attempt.
				if (position.x != 0f) {
					if(NextisBomb){
						// The laugh and the vibration both depend on the sound setting.
						if (HUDManager.SoundOn == 1){
							GetComponent<AudioSource>().PlayOneShot(RisoMalefico);
							Handheld.Vibrate();
						}
						
						NextisBomb = false;
						Instantiate(Bomb, position, Quaternion.identity);
					}
					else{
						// Picks one of the twenty garment prefabs, 1 to 20, each with equal
						// chance.
						RNDRoll = UnityEngine.Random.Range(1, 21);
						if (RNDRoll == 1) {
							Instantiate(Prenda1, position, Quaternion.identity);
						} 
						if (RNDRoll == 2) {
							Instantiate(Prenda2, position, Quaternion.identity);
						} 
						if (RNDRoll == 3) {
							Instantiate(Prenda3, position, Quaternion.identity);
						} 
						if (RNDRoll == 4) {
							Instantiate(Prenda4, position, Quaternion.identity);
						} 
						if (RNDRoll == 5) {
							Instantiate(Prenda5, position, Quaternion.identity);
						} 
						if (RNDRoll == 6) {
							Instantiate(Prenda6, position, Quaternion.identity);
						} 
						if (RNDRoll == 7) {
							Instantiate(Prenda7, position, Quaternion.identity);
						} 
						if (RNDRoll == 8) {
							Instantiate(Prenda8, position, Quaternion.identity);
						} 
						if (RNDRoll == 9) {
							Instantiate(Prenda9, position, Quaternion.identity);
						} 
						if (RNDRoll == 10) {
							Instantiate(Prenda10, position, Quaternion.identity);
						} 
						if (RNDRoll == 11) {
							Instantiate(Prenda11, position, Quaternion.identity);
						} 
						if (RNDRoll == 12) {
							Instantiate(Prenda12, position, Quaternion.identity);
						} 
						if (RNDRoll == 13) {
							Instantiate(Prenda13, position, Quaternion.identity);
						} 
						if (RNDRoll == 14) {
							Instantiate(Prenda14, position, Quaternion.identity);
						} 
						if (RNDRoll == 15) {
							Instantiate(Prenda15, position, Quaternion.identity);
						} 
						if (RNDRoll == 16) {
							Instantiate(Prenda16, position, Quaternion.identity);
						} 
						if (RNDRoll == 17) {
							Instantiate(Prenda17, position, Quaternion.identity);
						} 
						if (RNDRoll == 18) {
							Instantiate(Prenda18, position, Quaternion.identity);
						} 
						if (RNDRoll == 19) {
							Instantiate(Prenda19, position, Quaternion.identity);
						} 
						if (RNDRoll == 20) {
							Instantiate(Prenda20, position, Quaternion.identity);
						} 
					}
				} 
				// The timer is reset after every attempt, whether or not anything spawned.
				PrendaTimer = 1;
			} else {
				PrendaTimer -= Time.deltaTime;
			}
			
			// Snowballs wait for the finished tutorial stage; with a 0.2 second timer there are
			// about five attempts per second.
			if (SnowBallTimer <= 0 && Tutorial == 3f) {
				// Rows 1 to 9 all sit at x = -4, each 0.55 lower in y and 0.1 lower in z than the
				// row before, from (-4, 2.15, 8) down to (-4, -2.25, 7.2).
				int RNDSnowBall = UnityEngine.Random.Range(1, 10);
				if (RNDSnowBall == 1 && !SnowBallInRoll1) {
					Instantiate(SnowBall, new Vector3(-4f,2.15f,8), Quaternion.identity);
					SnowBallInRoll1 = true;
				} else if (RNDSnowBall == 2 && !SnowBallInRoll2) {
					Instantiate(SnowBall, new Vector3(-4f,1.6f,7.9f), Quaternion.identity);
					SnowBallInRoll2 = true;
				} else if (RNDSnowBall == 3 && !SnowBallInRoll3) {
					Instantiate(SnowBall,  new Vector3(-4f,1.05f,7.8f), Quaternion.identity);
					SnowBallInRoll3 = true;
				} else if (RNDSnowBall == 4 && !SnowBallInRoll4) {
					Instantiate(SnowBall,  new Vector3(-4f,.5f,7.7f), Quaternion.identity);
					SnowBallInRoll4 = true;
				} else if (RNDSnowBall == 5 && !SnowBallInRoll5) {
					Instantiate(SnowBall,  new Vector3(-4f,-0.05f,7.6f), Quaternion.identity);
					SnowBallInRoll5 = true;
				} else if (RNDSnowBall == 6 && !SnowBallInRoll6) {
					Instantiate(SnowBall, new Vector3(-4f,-.6f,7.5f), Quaternion.identity);
					SnowBallInRoll6 = true;
				} else if (RNDSnowBall == 7 && !SnowBallInRoll7) {
					Instantiate(SnowBall, new Vector3(-4f,-1.15f,7.4f), Quaternion.identity);
					SnowBallInRoll7 = true;
				} else if (RNDSnowBall == 8 && !SnowBallInRoll8) {
					Instantiate(SnowBall, new Vector3(-4f,-1.7f,7.3f), Quaternion.identity);
					SnowBallInRoll8 = true;
				} else if (RNDSnowBall == 9 && !SnowBallInRoll9) {
					Instantiate(SnowBall, new Vector3(-4f,-2.25f,7.2f), Quaternion.identity);
					SnowBallInRoll9 = true;
				} 

				SnowBallTimer = .2f;
			} else {
				SnowBallTimer -= Time.deltaTime;
			}
		}
	}
}
