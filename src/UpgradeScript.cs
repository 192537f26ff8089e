/*
 * Lets the player spend upgrade points on four stats and writes them to PlayerPrefs. Clicking a
 * plus or minus button moves a point between availableUps and the pending pointsUsed array.
 * setStats shows each stored value plus its pending points. Clicking continue adds the pending
 * points to the stored stats, stores the remaining points, then either closes the screen or loads
 * a scene, depending on onMenu and sentFromDie. Plus buttons are hidden and shown through zero
 * scale, and plusHide records which state they are in.
 */
using UnityEngine;

public class UpgradeScript : MonoBehaviour {

	/// <summary>
	/// Each per-stat array is indexed 0 to 3 in this order: TigerBlood/Health, Adonis/Attack,
	/// Inventory, Defense. The same order is used in setStats and in the save step.
	/// </summary>
	public GameObject[] pluses = new GameObject[4];
	public GameObject[] minuses = new GameObject[4];
	/// <summary>
	/// Points spent during this visit; they reach PlayerPrefs only when continue is clicked.
	/// </summary>
	public int[] pointsUsed = new int[4];
	public TextMesh stats;
	public TextMesh available;
	public int availableUps;
	public bool onMenu = true;
	public string[] descriptions = new string[4];
	public TextMesh description;
	public GameObject[] qs = new GameObject[4];
	public string levelToLoad = "";
	
	/// <summary>
	/// True while the plus buttons are scaled to zero, so Update does not rescale them every frame.
	/// </summary>
	private bool plusHide;
	
	public bool screenActive;
	
	public GameObject continu;
	
	public float safetyCounter;
	
	public bool nextS = true;
	/// <summary>
	/// Used when continue is clicked and onMenu is false: true sends the player to startMenu
	/// instead of levelToLoad.
	/// </summary>
	public bool sentFromDie;
	
	public bool ok;
	
	// Use this for initialization
	void Start () {
		for(int i = 0; i < 4; i++) {
			minuses[i].transform.localScale = new Vector3(0, 0, 0);
			pointsUsed[i] = 0;
		}
		setStats();
		availableUps = PlayerPrefs.GetInt("Upgrades");
		if(availableUps != 0) {
			available.text = "Available Upgrades: " + availableUps;
		} else {
			available.text = "Available Upgrades: NONE";
			for(int i = 0; i < 4; i++) {
				pluses[i].transform.localScale = new Vector3(0, 0, 0);
				plusHide = true;
			}
		}
	}
	
	void setStats () {
		// For example, a stored TigerBlood of 3 with pointsUsed[0] = 2 reads "Health: 5".
		stats.text = "Health: " + (PlayerPrefs.GetInt("TigerBlood") + pointsUsed[0])
			+ "\nAttack: " + (PlayerPrefs.GetInt("Adonis") + pointsUsed[1])
			+ "\nInventory: " + (PlayerPrefs.GetInt("Inventory") + pointsUsed[2])
			+ "\nDefense: " + (PlayerPrefs.GetInt("Defense") + pointsUsed[3]);
	}
	
	void setDescription (int index) {
		description.text = descriptions[index];
	}
		
	// Update is called once per frame
	void Update () {		
		// While this screen is inactive and not on the menu, it picks up new points from
		// PlayerPrefs and restores the pluses, so they are ready when the screen opens.
		if(!onMenu && !screenActive){
			availableUps = PlayerPrefs.GetInt("Upgrades");
			if(availableUps != 0) {
				available.text = "Available Upgrades: " + availableUps;
				for(int i = 0; i < 4; i++) {
					pluses[i].transform.localScale = new Vector3(1, 1, 1);
					plusHide = false;
				}
			} 
		}					
		
		if(screenActive) {
			
			if(!plusHide) {
				// When the last point is spent, the pluses are hidden; pending points can still be
				// taken back with the minus buttons.
				if(availableUps != 0) {
					available.text = "Available Upgrades: " + availableUps;
				} else {
					available.text = "Available Upgrades: NONE";
					for(int i = 0; i < 4; i++) {
						pluses[i].transform.localScale = new Vector3(0, 0, 0);
						plusHide = true;
					}
				}
			}
			
			// A minus click makes availableUps positive again, so the pluses reappear on the next
			// frame.
			if(plusHide && availableUps > 0) {
				for(int i = 0; i < 4; i++) {
					pluses[i].transform.localScale = new Vector3(1, 1, 1);
					plusHide = false;
				}
			}
			
			if (Input.GetMouseButtonDown(0)) {
				RaycastHit hit;
				Ray ray = gameObject.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
				if (Physics.Raycast(ray, out hit)) {
					for(int i = 0; i < 4; i++) {
						if(hit.transform == pluses[i].transform) {
							pointsUsed[i]++;
							// A stat's minus button appears at 0.7 scale once that stat has
							// pending points.
							minuses[i].transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
							availableUps--;
							setStats();
						}
						if(hit.transform == minuses[i].transform) {
							pointsUsed[i]--;
							availableUps++;
							// The minus button is hidden again once that stat has no pending
							// points left.
							if(pointsUsed[i] == 0) {
								minuses[i].transform.localScale = new Vector3(0, 0, 0);
							}
							setStats();
						}
						if(hit.transform == qs[i].transform) {
							setDescription(i);
						}
					}
					if(hit.transform == continu.transform) {
						//Save all of pointsUsed to PlayerPrefs
						
						int hp = PlayerPrefs.GetInt("TigerBlood") + pointsUsed[0];
						int at = PlayerPrefs.GetInt("Adonis") + pointsUsed[1];
						int inv = PlayerPrefs.GetInt("Inventory") + pointsUsed[2];
						int defe = PlayerPrefs.GetInt("Defense") + pointsUsed[3];
						
						// Stats and the remaining Upgrades are written on the same click, so the
						// totals and the points left stay consistent.
						PlayerPrefs.SetInt("TigerBlood", hp);
						PlayerPrefs.SetInt("Adonis", at);
						PlayerPrefs.SetInt("Inventory", inv);
						PlayerPrefs.SetInt("Defense", defe);
						PlayerPrefs.SetInt("Upgrades", availableUps);
						
						// On the menu the screen just deactivates itself. In game it loads a
						// scene, and sentFromDie chooses startMenu over levelToLoad.
						if(onMenu) {
							this.gameObject.SetActiveRecursively(false);
							screenActive = false;
						} else if(!sentFromDie) {
							Application.LoadLevel(levelToLoad);
						} else if (sentFromDie) {
							Application.LoadLevel("startMenu");
						}
						// Pending points are cleared after saving so that reopening the screen
						// does not add them twice.
						for(int i = 0; i < 4; i++) {
							minuses[i].transform.localScale = new Vector3(0, 0, 0);
							pointsUsed[i] = 0;
						}
					}
				}
			}
			
		}
	}
}
