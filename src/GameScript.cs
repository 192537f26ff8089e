/*
 * Runs one level of a side-scrolling fight. Each frame it scrolls the enemy group, tigers and
 * camera while stopMove is false, and lets every enemy registered through addEnemyToHit deal timed
 * damage to the Charlie component. It also reads the weapon keys and mouse clicks. attack, drug
 * and blood start only while Charlie's isAttacking flag is false, and each sets it. removeEnemy
 * shrinks the contact list and counts enemies passed; once enemiesPassed reaches enemyTarget, the
 * store screen opens after two seconds. Start and gotLevel slide banners in with iTween, and
 * Update watches their positions to slide them out and reset them.
 */
using UnityEngine;
using System.Collections;
using System;


public class GameScript : MonoBehaviour {

	public GameObject enemyGroup;
	public GameObject scrollCam;
	public GameObject interfaceCam;
	public float curSpeed;
	
	/// <summary>
	/// Number of live entries at the front of enemiesToHurt.
	/// </summary>
	public int curEnemy;
	


	/// <summary>
	/// Enemies currently in contact with the player; only indices below curEnemy are read, and
	/// removeEnemy compacts the array so live entries stay contiguous.
	/// </summary>
	public GameObject[] enemiesToHurt = new GameObject[20];
	public GameObject charlie;
	public GameObject buttonX;
	public int buttonState;
	
	public GameObject candrop;
	
	public Transform curTarg;
	
	/// <summary>
	/// Which of the three attack animations plays next; attack cycles it 1, 2, 3, 1.
	/// </summary>
	public int attackAnim = 1;
	
	
	public int points;
	public int gold;
	
	public TextMesh pText;
	public TextMesh gText;
	
	/// <summary>
	/// Seconds since enemies last dealt damage; it is reset only after a damage tick.
	/// </summary>
	private float damageCounter;
	public GameObject damTicker;
	public GameObject expTicker;
	public GameObject cTicker;
	
	public GameObject levelUp;
	public int numLevels;
	/// <summary>
	/// Resting position captured in Start; the banner snaps back here after sliding out.
	/// </summary>
	private Vector3 levelUpPos;
	/// <summary>
	/// Shared slide target for both the title exit and the level-up banner; Update compares banner
	/// positions against it exactly.
	/// </summary>
	private Vector3 moveTo;
	
	/// <summary>
	/// True while the level-up banner is animating; set by gotLevel, cleared by Update once the
	/// exit slide lands.
	/// </summary>
	public bool leveling;
	public float levelCounter;
	
	/// <summary>
	/// Marks that the exit tween has been issued, so it is started only once per banner showing.
	/// </summary>
	public bool levelStep;
	

	
	public GameObject hitBlood;
	public float bloodDelay;
	public float bloodLocY;
	public float bloodLocX;
	
	public GameObject SoundHelper;
	public AudioClip machete1;
	public AudioClip machete2;
	public AudioClip machete3;
	public AudioClip carrotEat;
	public AudioClip gunShot;
	
	public GameObject ringExplosion;
	
	public AudioClip success;
	public AudioSource levelUpS;
	
	/// <summary>
	/// Selected action: 0 machete, 1 drug, 2 blood.
	/// </summary>
	public int curWeap;
	
	public GameObject macheteButton;
	public GameObject bloodButton;
	public GameObject drugButton;
	
	public TextMesh levelText;
	
	/// <summary>
	/// Incremented by every removeEnemy call; the win check compares it with enemyTarget.
	/// </summary>
	public int enemiesPassed;
	public int enemyTarget;
	
	public GameObject upgradeCam;
	public GameObject macheteCam;
	bool won;
	float winCounter;
	
	/// <summary>
	/// Latches once the win or death screen opens, so that end logic runs once and clicks stop
	/// being handled.
	/// </summary>
	public bool endSet;
	public bool stopMove;
	public GameObject deadCam;
	
	
	public GameObject closestEnemy;
	
	public GameObject throwObject;
	
	public bool tutActive;
	
	public GameObject tigers;
	public GameObject tigerdrop;
	public GameObject levelTitle;
	private Vector3 levelTitlePos;
	bool titleOnScreen;
	Vector3 tMoveTo;
	bool titleStep;
	float titleCounter;
	
	/// <summary>
	/// Button currently carrying pulseSelect; every switch removes that component and whitens the
	/// sprite before moving the pulse to the new button.
	/// </summary>
	GameObject curMode;
	
	public GameObject throwItem;

	/// <summary>
	/// How many blood textures have been applied so far, from 0 to 3.
	/// </summary>
	int bloodStage = 0;
	public Texture2D blood1;
	public Texture2D blood2;
	public Texture2D blood3;
	public int killCount;

	public string rank = "Warlock";
	public string nextLevel = "";
	

	void Start()
	{

		
		// Difficulty defaults to 1; Update uses it to scale enemy damage and shorten the damage
		// interval.
		if(!PlayerPrefs.HasKey("Difficulty"))
			PlayerPrefs.SetInt("Difficulty",1);
		
	
		// Rank comes from the saved level in bands; for example, level 12 falls in the 10 to 14
		// band. GetInt returns 0 for a missing key, so a first run gets the lowest rank. gotLevel
		// repeats this table.
		int lev = PlayerPrefs.GetInt("Level");
		if(lev <= 4)
			rank = "Wimpy Slayer";
		else if(lev <= 9)
			rank = "Tiny Slayer";
		else if(lev <= 14)
			rank = "Junior Zombie Slayer";
		else if(lev <= 19)
			rank = "Zombie Slayer";
		else if(lev <= 24)
			rank = "True Zombie Slayer";
		else if(lev <= 29)
			rank = "Urban Zombie Slayer";
		else if(lev <= 34)
			rank = "Super Zombie Slayer";
		else if(lev <= 39)
			rank = "Epic Zombie Slayer";
		else if(lev <= 44)
			rank = "High Priest Zombie Slayer";
		else if(lev <= 49)
			rank = "High Priest Assassin Zombie Slayer";
		else if(lev <= 499)
			rank = "High Priest Vatican Assassin Slayer";
		else if(lev <= 999)
			rank = "Badass Zombie Slayer";
		else if(lev <= 1499)
			rank = "Machete God Zombie Slayer";
		else if(lev <= 1999)
			rank = "Extreme Bloodlust Zombie Slayer";
		else if(lev <= 2999)
			rank = "Awesome Zombie Slayer";
		else if(lev <= 4999)
			rank = "Cute Zombie Slayer";
		else if(lev <= 9999)
			rank = "Amazing Super Zombie Slayer";
		else if(lev <= 19999)
			rank = "Zombie Slayer Diety";
		else if(lev >= 20000)
			rank = "Paid For This Rank Zombie Slayer";


		gold = PlayerPrefs.GetInt("Gold");
		
		levelUpPos = levelUp.transform.position;
		
		levelTitlePos = levelTitle.transform.position;
		
		// The title slides in to the interface camera's x, keeping its own y and z, over half a
		// second.
		tMoveTo = new Vector3(interfaceCam.transform.position.x,levelTitlePos.y,levelTitlePos.z);
		
		Hashtable ht2 = new Hashtable();
		ht2.Add ("x", tMoveTo.x);
		ht2.Add ("y", tMoveTo.y);
		ht2.Add ("z", tMoveTo.z);
		ht2.Add ("easetype", "linear");
		ht2.Add ("time", 0.5);
		iTween.MoveTo(levelTitle,ht2);
		
		
		titleOnScreen = true;
		
		
		// The machete starts selected and pulsing.
		curMode = macheteButton;
		curMode.AddComponent<pulseSelect>();

		
	}
	
	
	
	
	
	
	
	
	void Update()
	{
		
		// Blood textures switch in at one quarter, one half and three quarters of enemyTarget in
		// kills. The bloodStage checks apply each texture once and in order. Integer division
		// rounds down: enemyTarget 10 gives thresholds 2, 4 and 6.
		if(killCount >= enemyTarget/4 && bloodStage == 0)
        {
			charlie.GetComponent<MeshRenderer>().material.mainTexture = blood1;
			bloodStage++;
		}
		if(killCount >= (enemyTarget/4)*2 && bloodStage == 1)
		{
			charlie.GetComponent<MeshRenderer>().material.mainTexture = blood2;
			bloodStage++;
		}
		if(killCount >= (enemyTarget/4)*3 && bloodStage == 2)
		{
			charlie.GetComponent<MeshRenderer>().material.mainTexture = blood3;
			bloodStage++;
		}


		// After enough enemies have passed, winCounter grows every frame. At 2 seconds the machete
		// store camera is activated once, points are added to TotalPoints, and score and gold are
		// sent to the hosting page through ExternalCall.
		if(enemiesPassed >= enemyTarget)
		{	
			if(winCounter >= 2f)
			{
				if(!endSet)
				{	
					macheteCam.SetActiveRecursively(true);
					endSet = true;
					
					macheteCam.GetComponent<macheteScript>().storeActive = true;
					
					PlayerPrefs.SetInt("TotalPoints",PlayerPrefs.GetInt("TotalPoints") + points);
					
					Application.ExternalCall("kongregate.stats.submit","score",points);
					Application.ExternalCall("kongregate.stats.submit","gold",gold);
				}
				
			}

			winCounter += Time.deltaTime;
			won = true;
		}

		
		
		// rank label

		
		levelText.text = "Level " + charlie.GetComponent<Charlie>().level + " " + rank;

		
		
		
		// Title sequence: wait until the entry tween lands exactly on tMoveTo, hold it for 0.5 s,
		// then slide it out.
		if(titleOnScreen)
		{
			if(levelTitle.transform.position == tMoveTo && titleCounter < 0.5f)
			{
				titleCounter += Time.deltaTime;
			}
			
			if(titleCounter >= 0.5f && !titleStep)
			{
				
				// The exit x is the camera x minus the start x; with camera x 100 and start x 40,
				// the title exits to x 60.
				moveTo = new Vector3(interfaceCam.transform.position.x - levelTitlePos.x, levelTitlePos.y,levelTitlePos.z);
				
				Hashtable ht = new Hashtable();
				ht.Add ("x", moveTo.x);
				ht.Add ("y", moveTo.y);
				ht.Add ("z", moveTo.z);
				ht.Add ("easetype", "linear");
				ht.Add ("time", 0.5f);
				
				iTween.MoveTo(levelTitle,ht);
				
				titleStep = true;
				
			}
			
			
			// Once the exit slide reaches its target the title goes back to its start position.
			if(levelTitle.transform.position == moveTo && titleStep)
			{
				
				levelTitle.transform.position = levelTitlePos;
				titleStep = false;
				titleOnScreen = false;
				titleCounter = 0f;
			}
			
			
			
		}
		
		
		
		
		if(leveling)
		{
			// Same pattern as the title, but the hold is 0.3 s; the counter stops growing at 0.4,
			// which is past the trigger.
			if(levelUp.transform.position == moveTo && levelCounter < 0.4f)
			{
				levelCounter += Time.deltaTime;
			}
			
			if(levelCounter >= 0.3f && !levelStep)
			{
				
				moveTo = new Vector3(interfaceCam.transform.position.x - levelUpPos.x, levelUpPos.y,levelUpPos.z);
				
				Hashtable ht = new Hashtable();
				ht.Add ("x", moveTo.x);
				ht.Add ("y", moveTo.y);
				ht.Add ("z", moveTo.z);
				ht.Add ("easetype", "linear");
				ht.Add ("time", 0.4);
				
				iTween.MoveTo(levelUp,ht);
				
				levelStep = true;
				
			}
			
			
			
			if(levelUp.transform.position == moveTo && levelStep)
			{
				
				levelUp.transform.position = levelUpPos;
				levelStep = false;
				leveling = false;
				levelCounter = 0f;
				// Counts finished level-up banner animations.
				numLevels++;
			}
			
			
			
		}
		
		
		damageCounter += Time.deltaTime;
		
		
		
		
		
		pText.text = "Points: " + points;
		gText.text = "Gold: " + gold;
		
		
		
		
	
		
		
		if(!stopMove)
		{
			// With curSpeed 1, enemies move left 12 units/s, tigers 14.4 units/s, and the camera
			// moves right 0.8 units/s.
			enemyGroup.transform.position = new Vector3(enemyGroup.transform.position.x - (curSpeed * 12 * Time.deltaTime), enemyGroup.transform.position.y, enemyGroup.transform.position.z);
			scrollCam.transform.position = new Vector3(scrollCam.transform.position.x + (curSpeed * 0.8f * Time.deltaTime), scrollCam.transform.position.y, scrollCam.transform.position.z);

			
			
			tigers.transform.position = new Vector3(tigers.transform.position.x - (curSpeed * 12 * 1.2f * Time.deltaTime), tigers.transform.position.y, tigers.transform.position.z);
		}
		
		else if(!tutActive && !endSet)
		{
			// Once stopMove is set outside the tutorial, the death camera is activated once and
			// drawn on top at depth 100, and score and gold are submitted.
			endSet = true;
			deadCam.SetActiveRecursively(true);
			deadCam.GetComponent<deathScript>().activate = true;
			deadCam.GetComponent<Camera>().depth = 100;
			
			
			Application.ExternalCall("kongregate.stats.submit","score",points);
			Application.ExternalCall("kongregate.stats.submit","gold",gold);
		}
		
		// Attack fires the selected action. With no drug or blood left, curWeap drops to 0 and a
		// machete attack runs instead; the pulse highlight stays on the old button.
		if(Input.GetButtonUp("Attack") && !tutActive)
		{
			switch(curWeap)
			{
				case 0:
					attack();
					break;
				case 1:
					if( charlie.GetComponent<Charlie>().numDrug >= 1 )
						drug();
					else
					{
						curWeap = 0;
						attack ();
					}
					break;
				case 2:
					if( charlie.GetComponent<Charlie>().numBlood >= 1 )
						blood();
					else
					{
						curWeap = 0;
						attack ();
					}
					break;
			}
		}
		
		// Key selection moves the pulse highlight and sets curWeap; it has no effect during the
		// tutorial.
		if(Input.GetButtonUp("Machete") && !tutActive)
		{
			Destroy(curMode.GetComponent<pulseSelect>());
			curMode.GetComponent<Sprite>().SetColor(Color.white);
			
			curWeap = 0;
			curMode = macheteButton;
			curMode.AddComponent<pulseSelect>();
		}
		
		if(Input.GetButtonUp("Blood") && !tutActive)
		{
			Destroy(curMode.GetComponent<pulseSelect>());
			curMode.GetComponent<Sprite>().SetColor(Color.white);
			
			curWeap = 2;
			curMode = bloodButton;
			curMode.AddComponent<pulseSelect>();

		}
		
		if(Input.GetButtonUp("Drug") && !tutActive)
		{
			Destroy(curMode.GetComponent<pulseSelect>());
			curMode.GetComponent<Sprite>().SetColor(Color.white);
			
			curWeap = 1;
			curMode = drugButton;
			curMode.AddComponent<pulseSelect>();
		}
		
	
		if(Input.GetMouseButtonDown(0) &&!tutActive && !endSet)
		{
			
			// Clicks are raycast from the interface camera, and whatever is hit is stored in
			// curTarg. Weapon buttons are handled before buttonX, so a click selects first and
			// fires only when buttonX itself is hit.
			Ray r = interfaceCam.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
			RaycastHit h1;
		
			if(Physics.Raycast(r,out h1))
			{
				
				curTarg = h1.transform;
				
				
				if( h1.transform == bloodButton.transform)
				{
					Destroy(curMode.GetComponent<pulseSelect>());
					curMode.GetComponent<Sprite>().SetColor(Color.white);
					
					curWeap = 2;
					
					curMode = bloodButton;
					curMode.AddComponent<pulseSelect>();
					
				}

				
				if(h1.transform == macheteButton.transform)
				{
					Destroy(curMode.GetComponent<pulseSelect>());
					curMode.GetComponent<Sprite>().SetColor(Color.white);
					
					curWeap = 0;
					curMode = macheteButton;
					curMode.AddComponent<pulseSelect>();
				}
				
				
				if(h1.transform == drugButton.transform)
				{
					Destroy(curMode.GetComponent<pulseSelect>());
					curMode.GetComponent<Sprite>().SetColor(Color.white);
					
					curWeap = 1;
					curMode = drugButton;
					curMode.AddComponent<pulseSelect>();
				}
				
				
				// buttonX fires the current action with the same fallback to machete as the Attack
				// key.
				if(h1.transform == buttonX.transform && curWeap == 0)
				{
					attack();
				
				}
				else if(h1.transform == buttonX.transform && curWeap == 1)
				{
					
					if( charlie.GetComponent<Charlie>().numDrug >= 1 )
						drug();
					else
					{
						curWeap = 0;
						attack ();
					}
				
				}
				else if(h1.transform == buttonX.transform && curWeap == 2)
				{
					if( charlie.GetComponent<Charlie>().numBlood >= 1 )
						blood();
					else
					{
						curWeap = 0;
						attack ();
					}
				}
			}
			
		}
		// Enemy damage tick. The interval is 1 − 0.0375 × Difficulty seconds, so Difficulty 2
		// gives 0.925 s. Because damageCounter keeps growing while no enemy is in contact, the
		// first contact deals damage on the next frame.
		int dam = 0;
		if(curEnemy > 0 && damageCounter >= 1 - 0.0375f*PlayerPrefs.GetInt("Difficulty"))
		{
			for(int x = 0; x < curEnemy; x++)
			{
				
				// Base damage by name: Tiger 30, Troll 15, TopHatZombie 150, anything else 15. It
				// is multiplied by Difficulty, then reduced by 75% of defense, truncated. For
				// example, a Tiger at Difficulty 2 against defense 10 deals 60 − 7 = 53.
				switch(enemiesToHurt[x].transform.name)
				{
				case "Tiger":
					dam = 30*PlayerPrefs.GetInt("Difficulty") -
					(int)(0.75f * charlie.GetComponent<Charlie>().defense);
					break;
					
				case "Troll":
					dam = 15*PlayerPrefs.GetInt("Difficulty") -
					(int)(0.75f * charlie.GetComponent<Charlie>().defense);
					break;
					
				case "TopHatZombie":
					dam = 150*PlayerPrefs.GetInt("Difficulty") -
					(int)(0.75f * charlie.GetComponent<Charlie>().defense);
					break;
					
					
				default:
					dam = 15*PlayerPrefs.GetInt("Difficulty") -
					(int)(0.75f * charlie.GetComponent<Charlie>().defense);
					break;
					
				}
				
				enemiesToHurt[x].GetComponent<Enemy>().attacking = true;
				
			
				UnityEngine.Random.seed = Environment.TickCount;
				// Any result of zero or less becomes a random 1 to 5, since the int Range excludes
				// its maximum.
				if(dam <= 0)
					dam = UnityEngine.Random.Range(1,6);
				
				// tigerBlood is the value HealthBar displays.
				charlie.GetComponent<Charlie>().tigerBlood -= dam;
				
				GameObject gb2 = (GameObject)Instantiate(cTicker,charlie.transform.position,Quaternion.identity);
			
				gb2.GetComponent<DamageTicker>().setString("-" + dam);
			
				gb2.GetComponent<DamageTicker>().start = true;
				
				
				
		
			}
			damageCounter = 0;
		}
		
	}
	
	/// <summary>
	/// Appends at curEnemy with no duplicate check, so an enemy added twice deals damage twice per
	/// tick.
	/// </summary>
	public void addEnemyToHit(GameObject enemyToAdd)
	{
		
		enemiesToHurt[curEnemy] = enemyToAdd;
		curEnemy++;
		
		
	}
	
	
	/// <summary>
	/// Copies every entry other than enemyToRemove toward the front, then lowers curEnemy by one,
	/// clamped at zero. Each call counts one enemy as passed toward the win condition.
	/// </summary>
	public void removeEnemy(GameObject enemyToRemove)
	{
		int newW = 0;
		for(int x = 0; x <curEnemy; x++)
		{
			if(enemiesToHurt[x] == enemyToRemove)
				continue;
				
			enemiesToHurt[newW] = enemiesToHurt[x];
			newW++;
		}
		
		curEnemy--;
		if(curEnemy < 0)
			curEnemy = 0;
		
		
		enemiesPassed++;
		
	}
	
	
	/// <summary>
	/// Refills tigerBlood to maxHealth, spends one blood, and returns the selection to the machete;
	/// nothing happens while Charlie is attacking.
	/// </summary>
	public void blood()
	{
		if(!charlie.GetComponent<Charlie>().isAttacking )
		{
			charlie.GetComponent<Charlie>().tigerBlood = charlie.GetComponent<Charlie>().maxHealth;
			
			charlie.GetComponent<Charlie>().numBlood --;
			Destroy(curMode.GetComponent<pulseSelect>());
			curMode.GetComponent<Sprite>().SetColor(Color.white);
			
			curWeap = 0;
			curMode = macheteButton;
			curMode.AddComponent<pulseSelect>();
			
			charlie.GetComponent<Charlie>().isAttacking = true;
			charlie.GetComponent<Sprite>().PlayAnim("TigerBlood");
			
			SoundHelper.GetComponent<AudioSource>().clip = carrotEat;
			SoundHelper.GetComponent<AudioSource>().Play();
		}
	}
	
	/// <summary>
	/// Spends one drug and spawns throwItem at Charlie's position. The selection returns to the
	/// machete only when the drug count reaches zero.
	/// </summary>
	public void drug()
	{
		if(!charlie.GetComponent<Charlie>().isAttacking )
		{
			
			charlie.GetComponent<Charlie>().numDrug --;
			if( charlie.GetComponent<Charlie>().numDrug <= 0 )
			{
				Destroy(curMode.GetComponent<pulseSelect>());
				curMode.GetComponent<Sprite>().SetColor(Color.white);
				
				curWeap = 0;
				curMode = macheteButton;
				curMode.AddComponent<pulseSelect>();
			}
			
			
			charlie.GetComponent<Charlie>().isAttacking = true;
			charlie.GetComponent<Sprite>().PlayAnim("Throw");
			
			SoundHelper.GetComponent<AudioSource>().clip = gunShot;
			SoundHelper.GetComponent<AudioSource>().Play();
			
			GameObject gb = (GameObject)Instantiate(throwItem,charlie.transform.position,Quaternion.identity);
			gb.GetComponent<thrownObject>().noMove = false;
			
		}
		
	}
	
	
	/// <summary>
	/// Hits every contacting enemy once per swing. Damage is a random 6 to 8 (Next excludes its
	/// maximum) × mBonus + adonisDNA; for example, 7 × 1.5 + 2 = 12.5, shown as "-12" because the
	/// ticker truncates. With no enemies in contact, only the swing sound and animation play.
	/// </summary>
	public void attack()
	{
		if(!charlie.GetComponent<Charlie>().isAttacking)
		{
			
			for(int x = 0; x < curEnemy; x++)
			{
				
				// UnityEngine.Random is reseeded per enemy from the tick count, index and health;
				// it drives the blood offsets here and the sound pick below.
				UnityEngine.Random.seed = Environment.TickCount * (x+1) * (int)enemiesToHurt[x].GetComponent<Enemy>().health;
					
				System.Random random = new	System.Random(Environment.TickCount);
				

				float dam =
					random.Next(6,9) * charlie.GetComponent<Charlie>().mBonus +
					charlie.GetComponent<Charlie>().adonisDNA;

				
				
				enemiesToHurt[x].GetComponent<Enemy>().health -=
				
					dam;
				
				
				
				
				GameObject gb = (GameObject)Instantiate(damTicker,enemiesToHurt[x].transform.position,Quaternion.identity);
			
				gb.GetComponent<DamageTicker>().setString("-" + (int)dam);
			
				gb.GetComponent<DamageTicker>().start = true;

				bloodDelay = UnityEngine.Random.Range(0.02f,0.11f);
				// The blood spawns at a random offset of x −5 to 5 and y 6 to 33 from the enemy,
				// since the int Range excludes its maximum.
				bloodLocY = UnityEngine.Random.Range(6,34);
				bloodLocX = UnityEngine.Random.Range(-5,6);
				
				
				GameObject gb2 = (GameObject)Instantiate(hitBlood,new Vector3(enemiesToHurt[x].transform.position.x + bloodLocX,enemiesToHurt[x].transform.position.y + bloodLocY,enemiesToHurt[x].transform.position.z),Quaternion.identity);
				gb2.GetComponent<ParticleEmitter>().emit = true;
				
			}
			
			charlie.GetComponent<Charlie>().isAttacking = true;
			
			// Range(1,4) yields 1 to 3, one machete clip each.
			switch(UnityEngine.Random.Range(1,4))
			{
				case 1:
					SoundHelper.GetComponent<AudioSource>().clip = machete1;
					SoundHelper.GetComponent<AudioSource>().Play();
					break;
				case 2:
					SoundHelper.GetComponent<AudioSource>().clip = machete2;
					SoundHelper.GetComponent<AudioSource>().Play();
					break;
				case 3:
					SoundHelper.GetComponent<AudioSource>().clip = machete3;
					SoundHelper.GetComponent<AudioSource>().Play();
					break;
			}
			charlie.GetComponent<Sprite>().PlayAnim("Attack" + attackAnim);
			attackAnim++;
				if(attackAnim > 3)
					attackAnim = 1;
		}
	}
	
	
	/// <summary>
	/// Plays the ring particles and sound, raises Charlie's level, and saves it along with one
	/// extra Upgrades point. It then recomputes the rank with the same bands as Start and slides
	/// the level-up banner to the camera x. Setting leveling hands the rest of the animation to
	/// Update.
	/// </summary>
	public void gotLevel()
	{
		GameObject gb = (GameObject)Instantiate(ringExplosion,new Vector3(charlie.transform.position.x,charlie.transform.position.y,charlie.transform.position.z),Quaternion.identity);
		gb.GetComponent<ParticleEmitter>().emit = true;
			
				
		levelUpS.Play();
		
		charlie.GetComponent<Charlie>().level ++;
		PlayerPrefs.SetInt("Level",charlie.GetComponent<Charlie>().level);
		PlayerPrefs.SetInt("Upgrades",PlayerPrefs.GetInt("Upgrades") + 1);

		int lev = charlie.GetComponent<Charlie>().level;
	
		
		if(lev <= 4)
			rank = "Wimpy Slayer";
		else if(lev <= 9)
			rank = "Tiny Slayer";
		else if(lev <= 14)
			rank = "Junior Zombie Slayer";
		else if(lev <= 19)
			rank = "Zombie Slayer";
		else if(lev <= 24)
			rank = "True Zombie Slayer";
		else if(lev <= 29)
			rank = "Urban Zombie Slayer";
		else if(lev <= 34)
			rank = "Super Zombie Slayer";
		else if(lev <= 39)
			rank = "Epic Zombie Slayer";
		else if(lev <= 44)
			rank = "High Priest Zombie Slayer";
		else if(lev <= 49)
			rank = "High Priest Assassin Zombie Slayer";
		else if(lev <= 499)
			rank = "High Priest Vatican Assassin Slayer";
		else if(lev <= 999)
			rank = "Badass Zombie Slayer";
		else if(lev <= 1499)
			rank = "Machete God Zombie Slayer";
		else if(lev <= 1999)
			rank = "Extreme Bloodlust Zombie Slayer";
		else if(lev <= 2999)
			rank = "Awesome Zombie Slayer";
		else if(lev <= 4999)
			rank = "Cute Zombie Slayer";
		else if(lev <= 9999)
			rank = "Amazing Super Zombie Slayer";
		else if(lev <= 19999)
			rank = "Zombie Slayer Diety";
		else if(lev >= 20000)
			rank = "Paid For This Rank Zombie Slayer";

		
	
		moveTo = new Vector3(interfaceCam.transform.position.x,levelUpPos.y,levelUpPos.z);
		
		Hashtable ht = new Hashtable();
		ht.Add ("x", moveTo.x);
		ht.Add ("y", moveTo.y);
		ht.Add ("z", moveTo.z);
		ht.Add ("easetype", "linear");
		ht.Add ("time", 0.4);
		
		iTween.MoveTo(levelUp,ht);
		
		leveling = true;

	}
	




}
