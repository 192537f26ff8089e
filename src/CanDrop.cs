/*
 * Spinning pickup that pays out when GameScript targets it: once curTarg points at it, it adds
 * gold, saves the gold total to preferences, grants Charlie experience, plays the success sound
 * and spawns a rising EXP ticker, then destroys itself. Drops spawned with die set vanish on their
 * own after five seconds if never collected.
 */
using UnityEngine;

public class CanDrop : MonoBehaviour {

    public bool die = false;
    public float count = 0;
	void Start () {
        gameObject.transform.eulerAngles = new Vector3(0, 0, -130);
	}
	void Update () {
        // The angles are rebuilt each frame so z stays at -130 while y advances 300 degrees per
        // second.
        gameObject.transform.eulerAngles = new Vector3(0, gameObject.transform.eulerAngles.y + 300 * Time.deltaTime, -130);
        if (die)
        {
            count += Time.deltaTime;
            if (count >= 5)
            {
                Destroy(gameObject);
            }
        }
        if (Camera.mainCamera.GetComponent<GameScript>().curTarg == gameObject.transform)
        {
            Camera.mainCamera.GetComponent<GameScript>().gold += 1;
            GameObject expText = (GameObject)Instantiate(Camera.mainCamera.GetComponent<GameScript>().expTicker, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z), Quaternion.identity);
            // An iTween component still attached doubles the reward: 4 EXP instead of 2.
            if (gameObject.GetComponent<iTween>() != null)
            {
                expText.GetComponent<DamageTicker>().setString(4 + " EXP!");
                Camera.mainCamera.GetComponent<GameScript>().charlie.GetComponent<Charlie>().experience += 4;
            }
            else
            {
                expText.GetComponent<DamageTicker>().setString(2 + " EXP!");
                Camera.mainCamera.GetComponent<GameScript>().charlie.GetComponent<Charlie>().experience += 2;
            }
            Camera.mainCamera.GetComponent<GameScript>().SoundHelper.GetComponent<AudioSource>().clip = Camera.mainCamera.GetComponent<GameScript>().success;
            Camera.mainCamera.GetComponent<GameScript>().SoundHelper.GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") + 1);
            expText.GetComponent<DamageTicker>().start = true;
            Destroy(gameObject);
        }
	}
}
