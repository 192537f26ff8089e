using UnityEngine;

public class emitDelay : MonoBehaviour {

	public float delayTime;
	public ParticleEmitter blood;
	
	private float counter;
	
	public bool masterBlood = true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// masterBlood skips the delay; others turn the emitter on after delayTime seconds.
		if(!masterBlood) {
			counter += Time.deltaTime;
			if(counter >= delayTime) {
				blood.emit = true;
			}
		}
	}
}
