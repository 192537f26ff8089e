/*
 * Pulses the object's Sprite between red and white by moving green and blue together between 0 and
 * 1 at one unit per second, reversing at each end, so a full cycle takes about two seconds.
 */
using UnityEngine;

public class pulseSelect : MonoBehaviour {
    public Color col;
    public bool upPulse = true;
    Sprite mySprite;
	// Use this for initialization
	void Start () {
        mySprite = this.gameObject.GetComponent<Sprite>();
        col = Color.red;
	}
	
	// Update is called once per frame
	void Update () {
        if(!upPulse){
            col = new Color(col.r, col.g - 1*Time.deltaTime, col.b - 1*Time.deltaTime);
            if(col.g <= 0){
                upPulse = true;
            }
        }else{
            col = new Color(col.r, col.g + 1*Time.deltaTime, col.b + 1*Time.deltaTime);
            if(col.g >= 1){
                upPulse = false;
            }
        }
        mySprite.SetColor(col);
	}
}
