using UnityEngine;

public class Progress : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Runs on the first frame, so this scene shows just until the start menu loads.
		Application.LoadLevel("startMenu");
	}
}
