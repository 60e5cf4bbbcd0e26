/*
 * Holds two public actions for the splash scene. StartJump finds the SplashScreenGame on the
 * static ControlerScript object and enables and plays the Animation on four of its objects. It
 * then plays that component's Mastigar clip once through this object's AudioSource. PassarDeMenu
 * loads the "Main Menu" scene. ControlerScript is assigned in SplashScreenGame.Start, so StartJump
 * needs that Start to have run first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class WelvobexStart : MonoBehaviour
{
    public void StartJump()
    {
        // All four animations are enabled first, then played, and each one is looked up again
        // through ControlerScript.
        SplashScreenGame.ControlerScript.GetComponent<SplashScreenGame>().CaraCyvatraObj.GetComponent<Animation>().enabled = true;
        SplashScreenGame.ControlerScript.GetComponent<SplashScreenGame>().DenteCimaObj.GetComponent<Animation>().enabled = true;
        SplashScreenGame.ControlerScript.GetComponent<SplashScreenGame>().DenteBaixoObj.GetComponent<Animation>().enabled = true;
        SplashScreenGame.ControlerScript.GetComponent<SplashScreenGame>().CyvatraLetraObj.GetComponent<Animation>().enabled = true;
        SplashScreenGame.ControlerScript.GetComponent<SplashScreenGame>().CaraCyvatraObj.GetComponent<Animation>().Play();
        SplashScreenGame.ControlerScript.GetComponent<SplashScreenGame>().DenteCimaObj.GetComponent<Animation>().Play();
        SplashScreenGame.ControlerScript.GetComponent<SplashScreenGame>().DenteBaixoObj.GetComponent<Animation>().Play();
        SplashScreenGame.ControlerScript.GetComponent<SplashScreenGame>().CyvatraLetraObj.GetComponent<Animation>().Play();
        base.gameObject.GetComponent<AudioSource>().PlayOneShot(SplashScreenGame.ControlerScript.GetComponent<SplashScreenGame>().Mastigar);
    }

    public void PassarDeMenu()
    {
        SceneManager.LoadScene("Main Menu");
    }
}
