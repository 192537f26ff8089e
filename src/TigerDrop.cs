/*
 * Defines a pickup. Once die is set, it destroys itself after five seconds. In any frame where the
 * main camera's GameScript targets it, it shows a floating text, adds one blood to Charlie unless
 * he is full, plays the success clip and destroys itself.
 */
using UnityEngine;

public class TigerDrop : MonoBehaviour {
	
	public bool die;
	public float count;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(die) {
			// count only accumulates while die is true, so the five-second timer starts when die
			// is set.
			count += Time.deltaTime;
			if(count >= 5) {
				Destroy(this.gameObject);
			}
		}
		
		if(Camera.mainCamera.GetComponent<GameScript>().curTarg == this.gameObject.transform) {
			GameObject expText = (GameObject)Instantiate(Camera.mainCamera.GetComponent<GameScript>().expTicker, new Vector3(this.gameObject.transform.position.x,
				this.gameObject.transform.position.y,this.gameObject.transform.position.z), Quaternion.identity);
			expText.GetComponent<DamageTicker>().setString("NOM NOMS!!!");
			// Capped at maxInventory: when Charlie is full, the pickup is still consumed but the
			// count does not rise.
			if(Camera.mainCamera.GetComponent<GameScript>().charlie.GetComponent<Charlie>().numBlood < 
				Camera.mainCamera.GetComponent<GameScript>().charlie.GetComponent<Charlie>().maxInventory) {
			Camera.mainCamera.GetComponent<GameScript>().charlie.GetComponent<Charlie>().numBlood++;
			}
			Camera.mainCamera.GetComponent<GameScript>().SoundHelper.GetComponent<AudioSource>().clip = Camera.mainCamera.GetComponent<GameScript>().success;
			Camera.mainCamera.GetComponent<GameScript>().SoundHelper.GetComponent<AudioSource>().Play();
			
			expText.GetComponent<DamageTicker>().start = true;
			Destroy(this.gameObject);
		}
	}
}
