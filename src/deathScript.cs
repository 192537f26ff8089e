/*
 * Handles the death screen. Once activated, it keeps one of two messages by destroying the other.
 * When the mouse button is released over continue, it marks the upgrade screen as sentFromDie,
 * opens the machete store through the main camera's GameScript, and deactivates itself.
 */
using UnityEngine;

public class deathScript : MonoBehaviour {

	public GameObject continu;
	
	
	public bool activate;
	
	public bool jefferson;
	
	public GameObject mainText;
	public GameObject jefferText;
	
	private bool textSet;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// textSet makes the destroy run only once. If jefferson is false and jefferText is already
		// null, textSet stays false and this check repeats every frame.
		if(!textSet && activate) {
			if(jefferson) {
				Destroy(mainText);
				textSet = true;
			} else if (!jefferson && jefferText != null) {
				Destroy(jefferText);
				textSet = true;
			}
		}
		
		if (activate) {
			// This screen reacts to button release, whereas the other screens react to button
			// press.
			if (Input.GetMouseButtonUp(0)) {
				RaycastHit hit;
				Ray ray = gameObject.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
				if (Physics.Raycast(ray, out hit)) {
					if(hit.transform == continu.transform) {
						activate = false;
						Camera.mainCamera.GetComponent<GameScript>().upgradeCam.GetComponent<UpgradeScript>().sentFromDie = true;
						Camera.mainCamera.GetComponent<GameScript>().macheteCam.SetActiveRecursively(true);
						Camera.mainCamera.GetComponent<GameScript>().macheteCam.GetComponent<macheteScript>().storeActive = true;
						this.gameObject.SetActiveRecursively(false);
					}
				}
			}
		}
	}
}
