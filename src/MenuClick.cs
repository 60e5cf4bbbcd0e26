/*
 * Turns touches and the Escape key into menu actions for the main menu, upgrades and game scenes.
 * On each new first touch, Update converts the screen point to world space and raycasts against
 * one layer at a time. Depending on the layer hit, it calls HUDManager for sound, pause and quit,
 * loads scenes, toggles the side menu, or buys upgrades with biscuits. The active scene's name
 * decides what each shared button does.
 */
using UnityEngine;
using UnityEngine.SceneManagement;



public class MenuClick : MonoBehaviour {

	public HUDManager TheGameHUDManager;

	public UpgradeManager TheUpgradeManager;

	public GameObject LeaderBoard;
	public GameObject Achievements;
	public GameObject Upgrades;
	public GameObject Creditos;
	public GameObject Tutorial;
	public GameObject Login;
	
	void Update () {
		// While the game is over, the pause button is hidden again on every frame.
		if (GameEngine.GameOver) {
			if (SceneManager.GetActiveScene().name == "Day Hero") {
                TheGameHUDManager.PausePlay.SetActive(false);
            }
		}
			
		// Escape only opens prompts and is ignored while already paused, so closing is left to the
		// on-screen buttons.
		if (Input.GetKeyDown(KeyCode.Escape) && !HUDManager.InPause) {

			
			if (SceneManager.GetActiveScene().name == "Main Menu") {
				TheGameHUDManager.SetQuit();
			}
			
			if (SceneManager.GetActiveScene().name == "Day Hero") {

				Player.ClickProblem = true;
				TheGameHUDManager.SetPause();
			} 
		}

		if (Input.touchCount > 0) {
			if (Input.GetTouch(0).phase == TouchPhase.Began) {
				Vector3 screenPos = Input.GetTouch(0).position;
				// The z value sets the depth used for the conversion; the 2D raycasts below use
				// only x and y.
				screenPos.z = -20;
				Vector3 pos = Camera.main.ScreenToWorldPoint(screenPos);
				// Each mask is a single layer bit (for example 256 = 1 << 8 selects only layer 8).
				// The tests are separate ifs, so one touch can trigger every handler whose layer
				// it hits.
				RaycastHit2D hit = Physics2D.Raycast(pos, transform.forward, 100f, 256);

                if (hit && !HUDManager.InPause) {

					SceneManager.LoadScene ("Day Hero");
				}

                hit = Physics2D.Raycast(pos, transform.forward, 100f, 1048576);

                if (hit && !HUDManager.InPause)
                {

                    SceneManager.LoadScene("Day Hero");
                }

                // The sound toggle works even while paused.
                hit = Physics2D.Raycast(pos, transform.forward, 100f, 512);
				
				if (hit) {
					
					TheGameHUDManager.SetSom();

					Player.ClickProblem = true;
				}

                hit = Physics2D.Raycast(pos, transform.forward, 100f, 2048);

                if (hit)
                {

                    TheGameHUDManager.SetPause();

                    Player.ClickProblem = true;
                }

                hit = Physics2D.Raycast(pos, transform.forward, 100f, 16384);
				
				if (hit) {

					if (SceneManager.GetActiveScene().name == "Main Menu") {
						TheGameHUDManager.SetQuit();
					} else if (SceneManager.GetActiveScene().name == "Upgrades") {
						SceneManager.LoadScene ("Main Menu");
					} else if (SceneManager.GetActiveScene().name == "Day Hero") {
						SceneManager.LoadScene ("Main Menu");
					}
				}

                hit = Physics2D.Raycast(pos, transform.forward, 100f, 4096);

                if (hit)
                {

                    if (SceneManager.GetActiveScene().name == "Day Hero")
                    {
                        SceneManager.LoadScene("Main Menu");
                    }
                    else if (SceneManager.GetActiveScene().name == "Main Menu")
                    {
                        Application.Quit();
                    }
                }

                hit = Physics2D.Raycast(pos, transform.forward, 100f, 8192);

                // The touched object is destroyed first; SetPause or SetQuit is then called while
                // paused, so it takes its resume branch.
                if (hit)
                {
                    Player.ClickProblem = true;

                    Destroy(hit.collider.gameObject);

                    if (SceneManager.GetActiveScene().name == "Day Hero")
                    {
                        TheGameHUDManager.SetPause();
                    }
                    else if (SceneManager.GetActiveScene().name == "Main Menu")
                    {

                        TheGameHUDManager.SetQuit();
                    }

                }

				hit = Physics2D.Raycast(pos, transform.forward, 100f, 524288);
				
				// LeaderBoard's state decides for all six entries: if it is hidden they are all
				// shown, otherwise they are all hidden.
				if(hit){		
					if(!LeaderBoard.activeSelf){		
						LeaderBoard.SetActive(true);
						Achievements.SetActive(true);
						Upgrades.SetActive(true);
						Creditos.SetActive(true);
						Tutorial.SetActive(true);
						Login.SetActive(true);
					}else{
						if(LeaderBoard.activeSelf){	 	
							LeaderBoard.SetActive(false);
                            Achievements.SetActive(false);
							Upgrades.SetActive(false);
							Creditos.SetActive(false);
							Tutorial.SetActive(false);
							Login.SetActive(false);
						}
					}
				}

				hit = Physics2D.Raycast(pos, transform.forward, 100f, 2097152);
				
				if (hit)
				{
					SceneManager.LoadScene("Upgrades");
				}

				hit = Physics2D.Raycast(pos, transform.forward, 100f, 4194304);

				// Each upgrade costs 2 biscuits and needs at least 2 on hand. For example, with 5
				// biscuits, tapping LIFES_BUTTON raises Lifes by one and saves it, then leaves 3
				// biscuits, which are saved and redrawn.
				if (hit) {
					if (hit.collider.gameObject.name == "LIFES_BUTTON" && HUDManager.TotalBiscoitos >= 2) {
						TheUpgradeManager.Lifes += 1;
						
						PlayerPrefs.SetInt("TotalLifes", TheUpgradeManager.Lifes);

						TheUpgradeManager.CheckAttributes();

						HUDManager.TotalBiscoitos -= 2;

						PlayerPrefs.SetInt("TotalBiscoitos", HUDManager.TotalBiscoitos);

						TheGameHUDManager.SetBiscoitos();
						
					} else if (hit.collider.gameObject.name == "STRENGTH_BUTTON" && HUDManager.TotalBiscoitos >= 2) {
						TheUpgradeManager.Strength += 1;
						
						PlayerPrefs.SetInt("TotalStrength", TheUpgradeManager.Strength);

						TheUpgradeManager.CheckAttributes();

						HUDManager.TotalBiscoitos -= 2;
						
						PlayerPrefs.SetInt("TotalBiscoitos", HUDManager.TotalBiscoitos);

						TheGameHUDManager.SetBiscoitos();
						
					} else if (hit.collider.gameObject.name == "SLOTS_BUTTON" && HUDManager.TotalBiscoitos >= 2) {
						TheUpgradeManager.Slots += 1;
						
						PlayerPrefs.SetInt("TotalSlots", TheUpgradeManager.Slots);

						TheUpgradeManager.CheckAttributes();

						HUDManager.TotalBiscoitos -= 2;
						
						PlayerPrefs.SetInt("TotalBiscoitos", HUDManager.TotalBiscoitos);

						TheGameHUDManager.SetBiscoitos();
						
					} else if (hit.collider.gameObject.name == "LUCK_BUTTON" && HUDManager.TotalBiscoitos >= 2) {
						TheUpgradeManager.Luck += 1;
						
						PlayerPrefs.SetInt("TotalLuck",TheUpgradeManager.Luck);

						TheUpgradeManager.CheckAttributes();

						HUDManager.TotalBiscoitos -= 2;
						
						PlayerPrefs.SetInt("TotalBiscoitos", HUDManager.TotalBiscoitos);

						TheGameHUDManager.SetBiscoitos();
						
					}
				}
			}
		}
	}
}
