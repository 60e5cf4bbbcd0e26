/*
 * Keeps references to the splash objects and an audio clip, starts GoogleAnalytics tracking in
 * Start, and stores its own GameObject in the static ControlerScript field, where WelvobexStart
 * reads them.
 */
using UnityEngine;

public class SplashScreenGame : MonoBehaviour
{
    public GameObject AllSplashObj;

    public GameObject CaraCyvatraObj;

    public GameObject DenteCimaObj;

    public GameObject DenteBaixoObj;

    public GameObject CyvatraLetraObj;

    public AudioClip Mastigar;

    public static GameObject ControlerScript;

    private void Start()
    {
        GoogleAnalytics.StartTracking();
        SplashScreenGame.ControlerScript = base.gameObject;
    }
}
