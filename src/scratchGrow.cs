/*
 * Once start is set, tweens the object back and forth between two fixed points that differ only in
 * z, each leg linear and lasting spd seconds.
 */
using UnityEngine;
using System.Collections;

public class scratchGrow : MonoBehaviour {
    Vector3 moveTo;
    public bool start;
    bool set;
    Vector3[] locs = new Vector3[2];
    /// <summary>
    /// Index of the current target; starts at 1 so the first leg goes to locs[1].
    /// </summary>
    int index = 1;
    public float spd = 0.5f;
	// Use this for initialization
	void Start () {
        locs[0] = new Vector3(0.002835035f, 8.288673f, 9.90143f);
        locs[1] = new Vector3(0.002835035f, 8.288673f, 7.22554f);
	}
	
	// Update is called once per frame
	void Update () {
        if(start && !set){
            Hashtable t = new Hashtable();
            moveTo = locs[index];
            t.Add("x", moveTo.x);
            t.Add("y", moveTo.y);
            t.Add("z", moveTo.z);
            t.Add("easetype", "linear");
            t.Add ("time", spd);
            iTween.MoveTo(gameObject, t);
            set = true;
        }

        // Unity's Vector3 equality is approximate, so this fires when a leg ends at its target;
        // the index then flips between 0 and 1 and a new tween starts toward the other point.
        if(set && gameObject.transform.position == moveTo){
            index++;
            if(index > 1){
                index = 0;
            }
            Hashtable t = new Hashtable();
            moveTo = locs[index];
            t.Add("x", moveTo.x);
            t.Add("y", moveTo.y);
            t.Add("z", moveTo.z);
            t.Add("easetype", "linear");
            t.Add ("time", spd);
            iTween.MoveTo(gameObject, t);
        }
	}
}
