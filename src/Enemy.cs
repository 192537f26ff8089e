/*
 * Enemy that scales its health and experience by the stored difficulty and reports to GameScript
 * as it moves left. Each frame it competes with other on-screen enemies for
 * GameScript.closestEnemy, joins GameScript's hit list once its x drops to 910 and leaves it at
 * 822.42. Death by health spawns flying drops and adds points, kill count and experience; explode
 * is a separate exit that pays a flat 50 points and counts the enemy as passed.
 */
using UnityEngine;
using System.Collections;

public class Enemy : MonoBehaviour {
    public float health = 0;
    private float adjustedHealth;
    public bool hasDrop = false;
    public int dropAmt = 0;
    public int experience = 0;
    private int adjustedExp;
    public int enemyID = 0;
    public bool inHitRange = false;
    private bool tooFar = false;
    public GameObject deathParticles, explosion;
    public bool imOnScreen = false, attacking = false;
	// Use this for initialization
	void Start () {
        // The generator is reseeded with the same value before each draw, so dropAmt (0 to 3) and
        // the 1 to 99 roll come from identical seeds; an enemyID of 0 makes every seed 0.
        Random.seed = System.Environment.TickCount * enemyID;
        dropAmt = Random.Range(0, 4);
        Random.seed = System.Environment.TickCount * enemyID;
        int shouldDrop = Random.Range(1, 100);
        // An unset Difficulty reads as 0, giving 0 health, so the death check passes on the first
        // Update. Experience is capped after scaling: 10 at Difficulty 4 would be 40 and is cut to
        // 35.
        adjustedHealth = health * (PlayerPrefs.GetInt("Difficulty"));
        adjustedExp = experience * PlayerPrefs.GetInt("Difficulty");
        if (adjustedExp > 35)
        {
            adjustedExp = 35;
        }
        experience = adjustedExp;
        health = adjustedHealth;
        // Rolls of 65 or less out of 1 to 99 carry a drop.
        if (shouldDrop <= 65)
        {
            hasDrop = true;
        }

	}
    public void explode()
    {
        // Unparenting keeps the particle emitter alive after this object is destroyed.
        deathParticles.transform.parent = null;
        deathParticles.GetComponent<ParticleEmitter>().emit = true;
        if (inHitRange)
        {
            Camera.mainCamera.GetComponent<GameScript>().removeEnemy(gameObject);
        }
        Camera.mainCamera.GetComponent<GameScript>().points += 50;
        Camera.mainCamera.GetComponent<GameScript>().charlie.GetComponent<Charlie>().experience += experience;
        Camera.mainCamera.GetComponent<GameScript>().enemiesPassed += 1;
        GameObject expText = (GameObject)Instantiate(Camera.mainCamera.GetComponent<GameScript>().expTicker, new Vector3(gameObject.transform.position.x + 10, gameObject.transform.position.y - 10, gameObject.transform.position.z), Quaternion.identity);
        expText.GetComponent<DamageTicker>().setString(experience + " EXP!");
        expText.GetComponent<DamageTicker>().start = true;
        Destroy(gameObject);
    }
	// Update is called once per frame
	void Update () {
        if(attacking && !GetComponent<Sprite>().IsAnimating())
        {
            GetComponent<Sprite>().PlayAnim("Walk");
        }
        // An enemy that has left the screen gives up the closest-enemy slot so another can claim
        // it.
        if (!imOnScreen && Camera.mainCamera.GetComponent<GameScript>().closestEnemy == gameObject)
        {
            Camera.mainCamera.GetComponent<GameScript>().closestEnemy = null;
        }
        if (!GetComponent<Sprite>().IsAnimating() && imOnScreen && !attacking)
        {
            GetComponent<Sprite>().PlayAnim("Walk");
        }
        // The slot goes to whichever on-screen enemy has the smallest x, the one furthest left.
        if (Camera.mainCamera.GetComponent<GameScript>().closestEnemy == null && imOnScreen)
        {
            Camera.mainCamera.GetComponent<GameScript>().closestEnemy = gameObject;
        }
        else if(imOnScreen)
        {
            if (transform.position.x < Camera.mainCamera.GetComponent<GameScript>().closestEnemy.transform.position.x)
            {
                Camera.mainCamera.GetComponent<GameScript>().closestEnemy = gameObject;
            }
        }
        if (!imOnScreen)
        {
            // tooFar stops an enemy that passed the far threshold from coming back on screen.
            if (transform.position.x < 185 + 1000 && !tooFar)
            {
                imOnScreen = true;
            }
        }
        if (health <= 0)
        {
            // Enemies named Tiger skip the regular drops and leave a single tigerdrop whether or
            // not hasDrop is set.
            if (hasDrop && transform.name != "Tiger")
            {
                for (int i = 0; i < dropAmt; i++)
                {
                    GameObject t = ((GameObject)Instantiate(Camera.mainCamera.GetComponent<GameScript>().candrop, transform.position, Quaternion.identity));
                    t.GetComponent<CanDrop>().die = true;
                    Vector3[] pathway = new Vector3[2];
                    // Each drop reseeds with its loop index, so the first drop (i = 0) uses seed
                    // 0.
                    Random.seed = System.Environment.TickCount * enemyID * i;
                    float startPos = Random.Range(2f, 175f);
                    // With startPos 100 a drop goes from (x, y) up to (x + 50, y + 43) and lands
                    // at (x + 100, y - 37.12), at depth 40, moving linearly at 200 units per
                    // second.
                    pathway[0] = new Vector3(transform.position.x + startPos / 2, transform.position.y + 43, 40);
                    pathway[1] = new Vector3(transform.position.x + startPos, transform.position.y - 37.12f, 40);
                    Hashtable ht1 = new Hashtable();
                    ht1.Add("path", pathway);
                    ht1.Add("easetype", "linear");
                    ht1.Add("speed", 200f);
                    iTween.MoveTo(t, ht1);
                }
            }
            else if(transform.name == "Tiger")
            {
                GameObject t = ((GameObject)Instantiate(Camera.mainCamera.GetComponent<GameScript>().tigerdrop, transform.position, Quaternion.identity));
                t.GetComponent<TigerDrop>().die = true;
                Vector3[] pathway = new Vector3[2];
                Random.seed = System.Environment.TickCount * enemyID;
                float startPos = Random.Range(2f, 175f);
                pathway[0] = new Vector3(transform.position.x + startPos / 2, transform.position.y + 43, 40);
                pathway[1] = new Vector3(transform.position.x + startPos, transform.position.y - 37.12f, 40);
                Hashtable ht1 = new Hashtable();
                ht1.Add("path", pathway);
                ht1.Add("easetype", "linear");
                ht1.Add("speed", 200f);
                iTween.MoveTo(t, ht1);
            }
            deathParticles.transform.parent = null;
            deathParticles.GetComponent<ParticleEmitter>().emit = true;
            Camera.mainCamera.GetComponent<GameScript>().removeEnemy(gameObject);
            // Overkill adds points: a blow that leaves health at -7 scores 17.
            Camera.mainCamera.GetComponent<GameScript>().points += 10 + (int)Mathf.Abs(health);
            Camera.mainCamera.GetComponent<GameScript>().killCount += 1;
            Camera.mainCamera.GetComponent<GameScript>().charlie.GetComponent<Charlie>().experience += experience;
            GameObject expText = (GameObject)Instantiate(Camera.mainCamera.GetComponent<GameScript>().expTicker, new Vector3(gameObject.transform.position.x + 10, gameObject.transform.position.y - 10, gameObject.transform.position.z), Quaternion.identity);
            expText.GetComponent<DamageTicker>().setString(experience + " EXP!");
            expText.GetComponent<DamageTicker>().start = true;
            Destroy(gameObject);
        }
        // inHitRange makes addEnemyToHit fire once; the removal at 822.42 keeps inHitRange true
        // and sets tooFar, so neither block runs again.
        if (gameObject.transform.position.x <= 950 - 40 && !inHitRange)
        {
            inHitRange = true;
            Camera.mainCamera.GetComponent<GameScript>().addEnemyToHit(gameObject);
        }
        if (gameObject.transform.position.x <= 822.42f && inHitRange && !tooFar)
        {
            Camera.mainCamera.GetComponent<GameScript>().removeEnemy(gameObject);
            imOnScreen = false;
            tooFar = true;
        }
	}
}
