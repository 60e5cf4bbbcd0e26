/*
 * Shows upgrade levels as rows of indicator sprites. Start reads four levels from PlayerPrefs,
 * then CheckAttributes puts the FishOn sprite on every indicator at or below each level. Lives
 * default to 1 and have only indicators 2 and 3. Strength, slots and luck default to 0 and have
 * ten indicators each. Sprites are only ever switched to FishOn and never back, so running
 * CheckAttributes after a level drops leaves the earlier indicators showing FishOn.
 */
using UnityEngine;

public class UpgradeManager : MonoBehaviour
{
    /// <summary>
    /// Lives level from "TotalLifes", default 1; a value of 2 lights Lifes2, and 3 lights Lifes2
    /// and Lifes3.
    /// </summary>
    public int Lifes;

    /// <summary>
    /// Level from "TotalStrength", default 0. A level of n lights Strength1 through Strength n; for
    /// example, 4 lights Strength1 to Strength4.
    /// </summary>
    public int Strength;

    /// <summary>
    /// Level from "TotalSlots", default 0, shown on Slots1 to Slots10 in the same way as Strength.
    /// </summary>
    public int Slots;

    /// <summary>
    /// Level from "TotalLuck", default 0, shown on Luck1 to Luck10 in the same way as Strength.
    /// </summary>
    public int Luck;

    /// <summary>
    /// Indicators for the second and third life; there is no field for a first life.
    /// </summary>
    public GameObject Lifes2;

    public GameObject Lifes3;

    /// <summary>
    /// Strength indicators for levels 1 to 10. Each must carry a SpriteRenderer, because
    /// CheckAttributes fetches one from it.
    /// </summary>
    public GameObject Strength1;

    public GameObject Strength2;

    public GameObject Strength3;

    public GameObject Strength4;

    public GameObject Strength5;

    public GameObject Strength6;

    public GameObject Strength7;

    public GameObject Strength8;

    public GameObject Strength9;

    public GameObject Strength10;

    /// <summary>
    /// Slot indicators for levels 1 to 10, each needing a SpriteRenderer.
    /// </summary>
    public GameObject Slots1;

    public GameObject Slots2;

    public GameObject Slots3;

    public GameObject Slots4;

    public GameObject Slots5;

    public GameObject Slots6;

    public GameObject Slots7;

    public GameObject Slots8;

    public GameObject Slots9;

    public GameObject Slots10;

    /// <summary>
    /// Luck indicators for levels 1 to 10, each needing a SpriteRenderer.
    /// </summary>
    public GameObject Luck1;

    public GameObject Luck2;

    public GameObject Luck3;

    public GameObject Luck4;

    public GameObject Luck5;

    public GameObject Luck6;

    public GameObject Luck7;

    public GameObject Luck8;

    public GameObject Luck9;

    public GameObject Luck10;

    /// <summary>
    /// Sprite placed on each indicator that has been reached; the other indicators keep whatever
    /// sprite the scene gave them.
    /// </summary>
    public Sprite FishOn;

    /// <summary>
    /// The tests are independent ifs, not else-ifs, so a level lights every indicator up to it.
    /// Levels above 10, or above 3 for lives, light the whole row and nothing more. Levels below
    /// the lowest threshold light none.
    /// </summary>
    public void CheckAttributes()
    {
        if (this.Lifes >= 2)
        {
            this.Lifes2.GetComponent<SpriteRenderer>().sprite = this.FishOn;
        }
        if (this.Lifes >= 3)
        {
            this.Lifes3.GetComponent<SpriteRenderer>().sprite = this.FishOn;
        }
        // For example, Strength = 3 passes only the first three tests in this group.
        if (this.Strength >= 1)
        {
            this.Strength1.GetComponent<SpriteRenderer>().sprite = this.FishOn;
        }
        if (this.Strength >= 2)
        {
            this.Strength2.GetComponent<SpriteRenderer>().sprite = this.FishOn;
        }
        if (this.Strength >= 3)
        {
            this.Strength3.GetComponent<SpriteRenderer>().sprite = this.FishOn;
        }
        if (this.Strength >= 4)
        {
            this.Strength4.GetComponent<SpriteRenderer>().sprite = this.FishOn;
        }
        if (this.Strength >= 5)
        {
            this.Strength5.GetComponent<SpriteRenderer>().sprite = this.FishOn;
        }
        if (this.Strength >= 6)
        {
            this.Strength6.GetComponent<SpriteRenderer>().sprite = this.FishOn;
        }
        if (this.Strength >= 7)
        {
            this.Strength7.GetComponent<SpriteRenderer>().sprite = this.FishOn;
        }
        if (this.Strength >= 8)
        {
            this.Strength8.GetComponent<SpriteRenderer>().sprite = this.FishOn;
        }
        if (this.Strength >= 9)
        {
            this.Strength9.GetComponent<SpriteRenderer>().sprite = this.FishOn;
        }
        if (this.Strength >= 10)
        {
            this.Strength10.GetComponent<SpriteRenderer>().sprite = this.FishOn;
        }
        if (this.Slots >= 1)
        {
            this.Slots1.GetComponent<SpriteRenderer>().sprite = this.FishOn;
        }
        if (this.Slots >= 2)
        {
            this.Slots2.GetComponent<SpriteRenderer>().sprite = this.FishOn;
        }
        if (this.Slots >= 3)
        {
            this.Slots3.GetComponent<SpriteRenderer>().sprite = this.FishOn;
        }
        if (this.Slots >= 4)
        {
            this.Slots4.GetComponent<SpriteRenderer>().sprite = this.FishOn;
        }
        if (this.Slots >= 5)
        {
            this.Slots5.GetComponent<SpriteRenderer>().sprite = this.FishOn;
        }
        if (this.Slots >= 6)
        {
            this.Slots6.GetComponent<SpriteRenderer>().sprite = this.FishOn;
        }
        if (this.Slots >= 7)
        {
            this.Slots7.GetComponent<SpriteRenderer>().sprite = this.FishOn;
        }
        if (this.Slots >= 8)
        {
            this.Slots8.GetComponent<SpriteRenderer>().sprite = this.FishOn;
        }
        if (this.Slots >= 9)
        {
            this.Slots9.GetComponent<SpriteRenderer>().sprite = this.FishOn;
        }
        if (this.Slots >= 10)
        {
            this.Slots10.GetComponent<SpriteRenderer>().sprite = this.FishOn;
        }
        if (this.Luck >= 1)
        {
            this.Luck1.GetComponent<SpriteRenderer>().sprite = this.FishOn;
        }
        if (this.Luck >= 2)
        {
            this.Luck2.GetComponent<SpriteRenderer>().sprite = this.FishOn;
        }
        if (this.Luck >= 3)
        {
            this.Luck3.GetComponent<SpriteRenderer>().sprite = this.FishOn;
        }
        if (this.Luck >= 4)
        {
            this.Luck4.GetComponent<SpriteRenderer>().sprite = this.FishOn;
        }
        if (this.Luck >= 5)
        {
            this.Luck5.GetComponent<SpriteRenderer>().sprite = this.FishOn;
        }
        if (this.Luck >= 6)
        {
            this.Luck6.GetComponent<SpriteRenderer>().sprite = this.FishOn;
        }
        if (this.Luck >= 7)
        {
            this.Luck7.GetComponent<SpriteRenderer>().sprite = this.FishOn;
        }
        if (this.Luck >= 8)
        {
            this.Luck8.GetComponent<SpriteRenderer>().sprite = this.FishOn;
        }
        if (this.Luck >= 9)
        {
            this.Luck9.GetComponent<SpriteRenderer>().sprite = this.FishOn;
        }
        if (this.Luck >= 10)
        {
            this.Luck10.GetComponent<SpriteRenderer>().sprite = this.FishOn;
        }
    }

    /// <summary>
    /// The levels must be loaded before CheckAttributes, because it reads only these fields. Keys
    /// that are missing give the defaults shown here.
    /// </summary>
    private void Start()
    {
        this.Lifes = PlayerPrefs.GetInt("TotalLifes", 1);
        this.Strength = PlayerPrefs.GetInt("TotalStrength", 0);
        this.Slots = PlayerPrefs.GetInt("TotalSlots", 0);
        this.Luck = PlayerPrefs.GetInt("TotalLuck", 0);
        this.CheckAttributes();
    }
}
