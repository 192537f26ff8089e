/*
 * Pulses the TextMesh's font material between red and white: green and blue move at 0.99 per
 * second toward 1 or 0 and reverse at each end while red stays 1. Start only sets the material
 * red; col and upPulse begin from their inspector values.
 */
using UnityEngine;

public class pulseText : MonoBehaviour {
    public Color col;
    public bool upPulse;
	// Use this for initialization
	void Start () {
        TextMesh myText = transform.GetComponent<TextMesh>();
        myText.font.material.color = Color.red;
	}
	
	// Update is called once per frame
	void Update () {
        if(!upPulse){
            col = new Color(1, col.g - .99f*Time.deltaTime, col.b - .99f*Time.deltaTime);
            if(col.g <= 0){
                upPulse = true;
            }
        }else{
            col = new Color(1, col.g + .99f*Time.deltaTime, col.b + .99f*Time.deltaTime);
            if(col.g >= 1){
                upPulse = false;
            }
        }
        TextMesh myText = transform.GetComponent<TextMesh>();
        myText.font.material.color = col;
	}
}
