/*
 * Closes the about screen: while activate is set, a click raycast from this object's camera that
 * hits continue deactivates the screen and clears activate.
 */
using UnityEngine;

public class aboutScript : MonoBehaviour {

	public GameObject continu;
	
	
	public bool activate;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (activate) {
			if (Input.GetMouseButtonDown(0)) {
				RaycastHit hit;
				Ray ray = gameObject.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
				if (Physics.Raycast(ray, out hit)) {
					if(hit.transform == continu.transform) {
						this.gameObject.SetActiveRecursively(false);
						activate = false;
					}
				}
			}
		}
	}
}
