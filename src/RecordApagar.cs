/*
 * Saves Player.PointsInGame, cut to an int, as "RecordPenguin" when it beats the stored record,
 * then writes the points and the record into two text meshes.
 */
using UnityEngine;

public class RecordApagar : MonoBehaviour
{
    public TextMesh Cookies;

    public TextMesh Record;

    private void Start()
    {
        if (PlayerPrefs.GetInt("RecordPenguin", 0) < (int)Player.PointsInGame)
        {
            PlayerPrefs.SetInt("RecordPenguin", (int)Player.PointsInGame);
        }
        this.Cookies.text = "Cookies: " + Player.PointsInGame;
        this.Record.text = "Record: " + PlayerPrefs.GetInt("RecordPenguin");
    }
}
