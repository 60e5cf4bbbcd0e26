/*
 * Holds the sound and pause state that other scripts read, keeps the biscuit counter on screen,
 * and plays background music picked by the active scene's name. Start loads the saved biscuit
 * total and sound setting. SetSom, SetPause and SetQuit each toggle their state and are called
 * from touch and key handlers. SetPause and SetQuit also spawn the Quit prefab and may show an
 * interstitial ad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class HUDManager : MonoBehaviour {

	public Sprite SSoundOn;
	public Sprite SSoundOff;

	public GameObject Sound;
	/// <summary>
	/// 1 means sound on and 0 means off; it is saved under SoundOn, with on as the default.
	/// </summary>
	public static int SoundOn;

	public AudioClip MenusBackgroundMusic;
	public AudioClip InGameBackgroundMusic;

    public Sprite PauseButton;
    public GameObject PausePlay;
    public static bool InPause;

    public GameObject Back;
    
	public GameObject Quit;
	
	public TextMesh BiscoitosText;
	/// <summary>
	/// Biscuit total loaded from storage; code that spends biscuits lowers it, saves it and then
	/// calls SetBiscoitos to redraw the text.
	/// </summary>
	public static int TotalBiscoitos;

	void Start () {
	
		Resources.UnloadUnusedAssets();

		TotalBiscoitos = PlayerPrefs.GetInt("TotalBiscoitos",0);
		if (BiscoitosText != null) {
			BiscoitosText.text = "" + TotalBiscoitos;
		}

		SoundOn = PlayerPrefs.GetInt("SoundOn",1);
		// Music starts only in the two named scenes; any other scene stays silent even with sound
		// on.
		if (SoundOn == 1) {
			if (SceneManager.GetActiveScene().name == "Main Menu") {
				GetComponent<AudioSource>().clip = MenusBackgroundMusic;
				GetComponent<AudioSource>().Play();
			} else if (SceneManager.GetActiveScene().name == "Day Hero") {
				GetComponent<AudioSource>().clip = InGameBackgroundMusic;
				GetComponent<AudioSource>().Play();
			}
		} else if (SoundOn == 0) {
			Sound.GetComponent<SpriteRenderer>().sprite = SSoundOff;
		} 

		// Every scene load starts unpaused, because the flag is static and would otherwise keep
		// its value from the previous scene.
		InPause = false;
	}

	public void SetBiscoitos(){


		if (BiscoitosText != null) {
			BiscoitosText.text = "" + TotalBiscoitos;
		}
	}

	public void SetSom(){

		if (SoundOn == 1) {
			SoundOn = 0;
			
			PlayerPrefs.SetInt("SoundOn", SoundOn);
			
			Sound.GetComponent<SpriteRenderer>().sprite  = SSoundOff;

			GetComponent<AudioSource>().Pause();
		} else if (SoundOn == 0) {
			SoundOn = 1;
			
			PlayerPrefs.SetInt("SoundOn", SoundOn);
			
			Sound.GetComponent<SpriteRenderer>().sprite  = SSoundOn;
			
			// Turning sound on during a pause keeps the music stopped; it restarts only when the
			// game resumes.
			if (!InPause) {
				if (SceneManager.GetActiveScene().name == "Main Menu") {
					GetComponent<AudioSource>().clip = MenusBackgroundMusic;
					GetComponent<AudioSource>().Play();
				} else if (SceneManager.GetActiveScene().name == "Day Hero") {
					GetComponent<AudioSource>().clip = InGameBackgroundMusic;
					GetComponent<AudioSource>().Play();
				}
			}
		}
	}

    public void SetPause()
    {
        // Resuming sets the clip again and calls Play, so the in-game track starts over from the
        // beginning.
        if (InPause)
        {
            InPause = false;

            PausePlay.SetActive(true);

            if (SoundOn == 1)
            {

                GetComponent<AudioSource>().clip = InGameBackgroundMusic;

                GetComponent<AudioSource>().Play();

            }

        }
        else if (!InPause)
        {
            // An ad appears only if one has already loaded.
            Video.ShowAdMob();
            InPause = true;

            PausePlay.SetActive(false);

            GetComponent<AudioSource>().Pause();

			Instantiate(Quit, new Vector3(0,0,-9f), Quaternion.identity);
        }
    }
	
    public void SetQuit()
    {
        if (InPause)
        {
            InPause = false;
			
			Back.SetActive(true);
			
			if (SoundOn == 1) {

				GetComponent<AudioSource>().clip = MenusBackgroundMusic;

				GetComponent<AudioSource>().Play();
				
			}

            // In the main menu, both opening and closing the quit prompt request an ad.
            if (SceneManager.GetActiveScene().name == "Main Menu")
            {
                Video.ShowAdMob();
            }
			
        }
        else if (!InPause)
        {
            InPause = true;
			
			Back.SetActive(false);
			
            GetComponent<AudioSource>().Pause();
			
			Instantiate(Quit,   new Vector3(0,0,-7f), Quaternion.identity);

            if (SceneManager.GetActiveScene().name == "Main Menu")
            {
                Video.ShowAdMob();
            }
        }
    }
	
}
