/*
 * Runs the machete upgrade store: it shows the player's gold, the machete rating and the upgrade
 * cost for the level stored in PlayerPrefs, and lets a click on the upgrade object buy the next
 * level. Gold is re-read from PlayerPrefs every LateUpdate, and setMachete must run after the
 * Machete key changes so rating and curCost follow it. Clicks are read only while storeActive is
 * set.
 */
using UnityEngine;

public class macheteScript : MonoBehaviour {
    public bool onMenu = true;
    public GameObject upgrade;
    public GameObject continu;
    public TextMesh rating;
    public TextMesh upgradeCost;
    public TextMesh curGold;

    public bool storeActive;

    public GameObject upgradeCam;
    public Camera myCam;
    int gold;
    int curCost;

    bool upgradeHidden;
    bool movedOn;
	// Use this for initialization
	void Start () {
        gold = PlayerPrefs.GetInt("Gold");
        curGold.text = "Current Gold: " + gold;
        setMachete();
	}

    /// <summary>
    /// Maps the stored level 1 to 9 to a label and curCost; any other value, such as 0 when the key
    /// is missing, leaves the label empty and curCost at its previous value.
    /// </summary>
    void setMachete(){
        string s = string.Empty;
        switch (PlayerPrefs.GetInt("Machete")){
            case 1:
                s = "Dull";
                curCost = 10;
                break;
            case 2:
                s = "Weak";
                curCost = 25;
                break;
            case 3:
                s = "Alright";
                curCost = 40;
                break;
            case 4:
                s = "Excellent";
                curCost = 65;
                break;
            case 5:
                s = "Awesome";
                curCost = 105;
                break;
            case 6:
                curCost = 1000;
                s = "Epic";
                break;
            case 7:
                curCost = 10000;
                s = "Perfect";
                break;
            case 8:
                curCost = 100000;
                s = "Insane";
                break;
            case 9:
                curCost = 1000000;
                s = "Ridiculous";
                break;
        }
        rating.text = s;
        // Level 9 has cost 1000000, which is shown as N/A since no higher level exists.
        if(curCost != 1000000){
            upgradeCost.text = "Cost to Upgrade: " + curCost;
        }else if (curCost == 1000000){
            upgradeCost.text = "Cost to Upgrade: N/A";
        }
    }
	
	// Update is called once per frame
	void LateUpdate () {
        gold = PlayerPrefs.GetInt("Gold");
        curGold.text = "Current Gold: " + gold;
        // Hides the upgrade object by zero scale at level 9 or when gold is short; at level 3
        // (cost 40) with 30 gold it stays hidden until gold reaches 40.
        if(PlayerPrefs.GetInt("Machete") == 9 || gold < curCost){
            upgrade.transform.localScale = new Vector3(0,0,0);
            upgradeHidden = true;
        }
        if(upgradeHidden && PlayerPrefs.GetInt("Machete") != 9 && gold >= curCost){
            upgrade.transform.localScale = new Vector3(1,1,1);
            upgradeHidden = false;
        }
        if(storeActive){
            if(Input.GetMouseButtonDown(0)){
                RaycastHit hit = new RaycastHit(); 
                Ray ray = this.gameObject.GetComponent<Camera>().ScreenPointToRay  (Input.mousePosition);
                if(Physics.Raycast(ray, out hit)){
                    // On the menu the store just deactivates itself; otherwise it reactivates
                    // upgradeCam and sets its UpgradeScript flags before deactivating.
                    if(hit.transform == continu.transform){
                        if(onMenu){
                            storeActive = false;
                            this.gameObject.SetActiveRecursively (false);
                        }else{
                            upgradeCam.SetActiveRecursively(true);
                            upgradeCam.GetComponent<UpgradeScript>().screenActive = true;
                            upgradeCam.GetComponent<UpgradeScript>().nextS = false;
                            storeActive = false;
                            this.gameObject.SetActiveRecursively (false);
                        }
                    }
                    if(hit.transform == upgrade.transform){
                        // Subtracts the cost and raises the level, then setMachete refreshes the
                        // cost; with 50 gold at level 3 this leaves 10 gold at level 4, cost 65,
                        // and the next LateUpdate hides the button.
                        PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - curCost);
                        PlayerPrefs.SetInt("Machete", PlayerPrefs.GetInt("Machete") + 1);
                        setMachete();
                    }
                }
            }
        }
	}
}
