/*
 * Player state is loaded from PlayerPrefs at start and kept up each frame. Update refreshes the
 * two item counters, turns the machete level into a damage multiplier once, and stops GameScript
 * movement when health reaches zero. It also returns to the walk animation after an attack
 * finishes and hands level-ups to GameScript as experience crosses the threshold.
 */
using UnityEngine;

public class Charlie : MonoBehaviour {

    public int maxInventory = 1;
    public int adonisDNA = 0;
    public int tigerBlood = 0;
    public int gold = 0;
    public int numBlood = 0;
    public int numDrug = 0;
    public int maxHealth = 0;
    public int macheteLevel = 0;
    public float mBonus = 0f;
    public bool isAttacking = false;
    private bool setUp = false;
    public int defense = 0;
    public float experience = 0;
    public float experienceToNextLevel = 50;
    public TextMesh bText, dText;
    public TextMesh levelText;
    public int level = 0;
	void Start () {
        // The stored inventory is split evenly between the two items, so Inventory 5 gives 2 and
        // 2; below 2 both counts fall to 0 and are raised to 1 each.
        numBlood = PlayerPrefs.GetInt("Inventory") / 2;
        numDrug = PlayerPrefs.GetInt("Inventory") / 2;
        if (numBlood == 0)
        {
            numBlood = 1;
            numDrug = 1;
        }
        maxInventory = PlayerPrefs.GetInt("Inventory");
        level = PlayerPrefs.GetInt("Level");
        macheteLevel = PlayerPrefs.GetInt("Machete");
        defense = PlayerPrefs.GetInt("Defense");
        // Health starts at 90 plus 10 per TigerBlood upgrade, so an upgrade count of 3 gives 120,
        // which also becomes the maximum.
        tigerBlood = 90 + PlayerPrefs.GetInt("TigerBlood") * 10;
        maxHealth = tigerBlood;
        adonisDNA = PlayerPrefs.GetInt("Adonis");
        experience = PlayerPrefs.GetInt("Experience");
	}
    void Update()
    {
        bText.text = "" + numBlood;
        dText.text = "" + numDrug;
        if (!setUp)
        {
            // Runs only once, guarded by setUp; machete levels outside 1 to 9 leave mBonus at 0.
            switch (macheteLevel)
            {
                case 1:
                    mBonus = 1;
                    break;
                case 2:
                    mBonus = 1.5f;
                    break;
                case 3:
                    mBonus = 2;
                    break;
                case 4:
                    mBonus = 2.5f;
                    break;
                case 5:
                    mBonus = 3;
                    break;
                case 6:
                    mBonus = 6;
                    break;
                case 7:
                    mBonus = 12;
                    break;
                case 8:
                    mBonus = 30;
                    break;
                case 9:
                    mBonus = 75;
                    break;
            }
            setUp = true;
        }
        if (tigerBlood <= 0)
        {
            tigerBlood = 0;
            Camera.mainCamera.GetComponent<GameScript>().stopMove = true;
        }
        if(!GetComponent<Sprite>().IsAnimating() && isAttacking)
        {
            isAttacking = false;
            GetComponent<Sprite>().PlayAnim("Walk");
        }
        if (experience >= experienceToNextLevel)
        {
            // Only one threshold is taken per frame, so 120 experience against 50 becomes 70 now
            // and 20 on the next frame; a level-up arriving while GameScript is already leveling
            // is queued in numLevels.
            experience = experience - experienceToNextLevel;
            if (!Camera.mainCamera.GetComponent<GameScript>().leveling)
            {
                Camera.mainCamera.GetComponent<GameScript>().gotLevel();
            }
            else
            {
                Camera.mainCamera.GetComponent<GameScript>().numLevels++;
            }
        }
    }
}
