/*
 * Runs the main menu. On start it hides the upgrade, store and upgrade-indicator objects when no
 * Saved key exists, and shows the stored difficulty. Each frame, while menuActive is true, a left
 * click is raycast from this object's camera, and the object hit decides what happens: load Level1
 * (seeding the stats on a first run), open a sub-screen by enabling its camera object, or step the
 * difficulty within 1 to 20.
 */
using UnityEngine;

public class StartMenu : MonoBehaviour {
	
	public GameObject startGame;
	public GameObject upgradeButton;
	public GameObject diffiPlus;
	public GameObject diffiMinus;
	public GameObject macheteStore;
	public GameObject upgradeNot;
	
	public TextMesh diffNum;
	
	public bool Saved;
	
	public GameObject upgradeCam;
	public GameObject macheteCam;
	
	public GameObject aboutButton;
	public GameObject aboutCam;
	
	public bool menuActive = true;
	
	// Use this for initialization
	void Start () {
		// Only whether the key exists matters; its value is never read here.
		Saved = PlayerPrefs.HasKey("Saved");
		if (!Saved) { 
			// Zero scale hides these objects while leaving them in the scene.
			upgradeButton.transform.localScale = new Vector3(0, 0, 0);
			macheteStore.transform.localScale = new Vector3(0, 0, 0);
			upgradeNot.transform.localScale = new Vector3(0, 0, 0);
		} else if(PlayerPrefs.GetInt("Upgrades") == 0) {
			upgradeNot.transform.localScale = new Vector3(0, 0, 0);
		}
		
		diffNum.text = "" + PlayerPrefs.GetInt("Difficulty");
		
		
	}
	
	// Update is called once per frame
	void Update () {
		// This is checked every frame so the indicator disappears once the upgrade screen writes
		// zero remaining points.
		if(PlayerPrefs.GetInt("Upgrades") == 0) {
			upgradeNot.transform.localScale = new Vector3(0, 0, 0);
		}
		
		if (menuActive &&Input.GetMouseButtonDown(0)) {
			RaycastHit hit;
			// The camera must be on this same GameObject.
			Ray ray = gameObject.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit)) {
				if (hit.transform == startGame.transform) {
					if (Saved) {
						Application.LoadLevel("Level1");
					}
					else {
						// A first run seeds each stat key, grants one upgrade point and writes
						// Saved, so the next time the menu starts it takes the saved branch.
						PlayerPrefs.SetInt("TigerBlood", 1);
						PlayerPrefs.SetInt("Level", 1);
						PlayerPrefs.SetInt("Adonis", 1);
						PlayerPrefs.SetInt("Inventory", 1);
						PlayerPrefs.SetInt("Defense", 1);
						PlayerPrefs.SetInt("Upgrades", 1);
						PlayerPrefs.SetInt("Machete", 1);
						PlayerPrefs.SetInt("Experience", 0);
						PlayerPrefs.SetInt("Saved", 1);
						Application.LoadLevel("Level1");
					}
				}
				// Opening a sub-screen activates its camera object and sets the flag that screen's
				// script checks; menuActive is left as it is.
				if (hit.transform == macheteStore.transform) {
					macheteCam.SetActiveRecursively(true);
					macheteCam.GetComponent<macheteScript>().storeActive = true;
				}
				if (hit.transform == upgradeButton.transform) {
					upgradeCam.SetActiveRecursively(true);
					upgradeCam.GetComponent<UpgradeScript>().screenActive = true;
				}
				if(hit.transform == aboutButton.transform) {
					aboutCam.SetActiveRecursively(true);
					aboutCam.GetComponent<aboutScript>().activate = true;
				}
				if(hit.transform == diffiPlus.transform) {
					// GetInt returns 0 for a missing key, so the first plus click gives 1. From 20
					// the value wraps to 1.
					int newMin = PlayerPrefs.GetInt("Difficulty")+1;
					if(newMin > 20) {
						newMin = 1;
					}
					diffNum.text = "" + newMin;
					PlayerPrefs.SetInt("Difficulty", newMin);
				}
				if(hit.transform == diffiMinus.transform) {
					// Values below 1 wrap to 20. With no stored value, 0 - 1 = -1, which also
					// becomes 20.
					int newMin = PlayerPrefs.GetInt("Difficulty")-1;
					if(newMin < 1) {
						newMin = 20;
					}
					diffNum.text = "" + newMin;
					PlayerPrefs.SetInt("Difficulty", newMin);
				}
			}
		}
	}
}
