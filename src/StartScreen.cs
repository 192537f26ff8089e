using UnityEngine;

public class StartScreen : MonoBehaviour {


	// Use this for initialization
	void Start () {
	  
		// Loads the start menu scene as soon as this scene starts.
		Application.LoadLevel("startMenu");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
