/*
 * Plays a scripted encounter as a state machine on sequence, started once GameScript.enemiesPassed
 * reaches 27. Stages 0 to 4 are shared: a wait, a white flash that freezes play, thomas fading in,
 * and charlie walking up to it. From stage 5, isAPussy picks the ending: charlie dies and
 * deadCam's deathScript is told, or thomas dies and charlie rises under a god ray before winCam
 * takes over. Stages are separate if blocks, so a stage that advances sequence can let the next
 * one run in the same frame.
 */
using UnityEngine;
using System.Collections;

public class jeffersonScript : MonoBehaviour {
    public GameObject whiteFlash;
    public GameObject thomas;
    public float counter;
    public bool activate;
    public bool set;
    public int sequence;
    Color col;

    /// <summary>
    /// Re-read every frame from charlie's level (true at 50 or more), so the ending follows
    /// charlie's level at the time each later stage is checked.
    /// </summary>
    public bool isAPussy;
    public Vector3 moveTo;
    public GameObject charliedeath;
    public GameObject thomasdeath;
    public GameObject godRay;
    public GameObject winCam;
	// Update is called once per frame
	void Update () {
        if(Camera.mainCamera.GetComponent<GameScript>().charlie.GetComponent<Charlie>().level >= 50){
            isAPussy = true;
        }else{
            isAPussy = false;
        }
        // set latches the trigger so activate is raised only once while enemiesPassed stays at 27
        // or more.
        if(Camera.mainCamera.GetComponent<GameScript>().enemiesPassed >= 27 && !set){
            activate = true;
            set = true;
        }

        // Stage 0 holds for just over one second of frame time before the flash.
        if(activate && sequence == 0){
            counter += Time.deltaTime;
            if(counter > 1){
                counter = 0;
                sequence++;
            }
        }

        // Stage 1 reapplies the flash, the freeze and charlie's static frame every frame for about
        // 0.3 seconds, then hides the flash, shows thomas and starts its tint at black.
        if(sequence == 1){
            whiteFlash.transform.localScale = new Vector3(1,1,1);
            Camera.mainCamera.GetComponent<GameScript>().stopMove = true;
            Camera.mainCamera.GetComponent<GameScript>().tutActive = true;
            Camera.mainCamera.GetComponent<GameScript>().charlie.GetComponent<Sprite>().lowerLeftPixel = new Vector2(0,512);
            Camera.mainCamera.GetComponent<GameScript>().charlie.GetComponent<Sprite>().RevertToStatic();
            counter += Time.deltaTime;
            if(counter > 0.3){
                sequence++;
                whiteFlash.transform.localScale = new Vector3(0,0,0);
                thomas.transform.localScale = new Vector3(1,1,1);
                col = Color.black;
                counter = 0;
            }
        }

        if(sequence == 2){
            if(col.r >= 1.0f){
                sequence++;
            }else{
                // Adds 2 per second to each channel, so from black the tint reaches 1.0 in about
                // half a second, roughly 30 frames at 60 fps.
                col = new Color(col.r + 2*Time.deltaTime, col.g + 2*Time.deltaTime, col.b + 2*Time.deltaTime);
                thomas.GetComponent<Sprite>().SetColor(col);
            }
        }

        if(sequence == 3){
            Camera.mainCamera.GetComponent<GameScript>().charlie.GetComponent<Sprite>().PlayAnim("Walk");
            // Target is 40 units left of thomas on x; the ending stages later move charlie the
            // rest of the way onto thomas.
            moveTo = new Vector3(thomas.transform.position.x - 40, thomas.transform.position.y, thomas.transform.position.z);
            Hashtable t = new Hashtable();
            t.Add("x", moveTo.x);
            t.Add ("y", moveTo.y);
            t.Add ("z", moveTo.z);
            t.Add("easetype", "linear");
            t.Add ("Speed", 50);
            
            iTween.MoveTo(Camera.mainCamera.GetComponent<GameScript>().charlie, t);
            sequence++;
        }

        // iTween.MoveTo adds an iTween component to charlie for the move, so its absence is taken
        // as the walk being finished.
        if(sequence == 4 && Camera.mainCamera.GetComponent<GameScript>().charlie.GetComponent<iTween>() == null){
            sequence++;
        }

        if(sequence == 5 && !isAPussy){
            moveTo = new Vector3(thomas.transform.position.x, thomas.transform.position.y, thomas.transform.position.z);
            Hashtable t = new Hashtable();
            t.Add("x", moveTo.x);
            t.Add ("y", moveTo.y);
            t.Add ("z", moveTo.z);
            t.Add("easetype", "linear");
            t.Add ("Speed", 50);
            
            iTween.MoveTo(Camera.mainCamera.GetComponent<GameScript>().charlie, t);
            thomas.GetComponent<Sprite>().PlayAnim("Attack1");
            sequence++;
        }

        // Waits for thomas's Attack1 animation to stop, then detaches the death emitter from its
        // parent, starts it, hides charlie by zero scale and returns thomas to its static frame.
        if(sequence == 6 && !isAPussy && !thomas.GetComponent<Sprite>().IsAnimating()){
            charliedeath.transform.parent = null;
            charliedeath.GetComponent<ParticleEmitter>().emit = true;
            Camera.mainCamera.GetComponent<GameScript>().charlie.transform.localScale = new Vector3(0,0,0);
            thomas.GetComponent<Sprite>().lowerLeftPixel = new Vector2(0,512);
            thomas.GetComponent<Sprite>().RevertToStatic();
            sequence++;
        }

        if(sequence == 7 && !isAPussy){
            counter += Time.deltaTime;
            // counter was last reset at the end of stage 1, so this measures two seconds from the
            // start of stage 7; then deadCam's deathScript gets its jefferson flag and tutActive
            // is cleared.
            if(counter >= 2){
                Camera.mainCamera.GetComponent<GameScript>().deadCam.GetComponent<deathScript>().jefferson = true;
                Camera.mainCamera.GetComponent<GameScript>().tutActive = false;
                sequence++;
            }
        }

        // Mirror of the stages above with roles swapped: charlie attacks, and once charlie's
        // animation stops thomas's emitter fires and thomas is hidden.
        if(sequence == 5 && isAPussy){
            moveTo = new Vector3(thomas.transform.position.x, thomas.transform.position.y, thomas.transform.position.z);
            Hashtable t = new Hashtable();
            t.Add("x", moveTo.x);
            t.Add ("y", moveTo.y);
            t.Add ("z", moveTo.z);
            t.Add("easetype", "linear");
            t.Add ("Speed", 50);
            
            iTween.MoveTo(Camera.mainCamera.GetComponent<GameScript>().charlie, t);
            Camera.mainCamera.GetComponent<GameScript>().charlie.GetComponent<Sprite>().PlayAnim("Attack1");
            sequence++;
        }
        if(sequence == 6 && isAPussy && !Camera.mainCamera.GetComponent<GameScript>().charlie.GetComponent<Sprite>().IsAnimating()){
            thomasdeath.transform.parent = null;
            thomasdeath.GetComponent<ParticleEmitter>().emit = true;
             thomas.transform.localScale = new Vector3(0,0,0);
            Camera.mainCamera.GetComponent<GameScript>().charlie.GetComponent<Sprite>().lowerLeftPixel = new Vector2(0,512);
            Camera.mainCamera.GetComponent<GameScript>().charlie.GetComponent<Sprite>().RevertToStatic();
            sequence++;
        }

        if(sequence == 7 && isAPussy){
            counter += Time.deltaTime;
            if(counter >= 1){
                godRay.transform.localScale = new Vector3(1,1,1);
                // After one second a god ray is shown and charlie is moved 350 units straight up
                // at speed 70.
                moveTo = new Vector3(Camera.mainCamera.GetComponent<GameScript>().charlie.transform.position.x, Camera.mainCamera.GetComponent<GameScript>().charlie.transform.position.y + 350, Camera.mainCamera.GetComponent<GameScript>().charlie.transform.position.z);
                Hashtable t = new Hashtable();
                t.Add("x", moveTo.x);
                t.Add ("y", moveTo.y);
                t.Add ("z", moveTo.z);
                t.Add("easetype", "linear");
                t.Add ("Speed", 70);
                
                iTween.MoveTo(Camera.mainCamera.GetComponent<GameScript>().charlie, t);
                sequence++;
            }
        }
        if(sequence == 8 && isAPussy && Camera.mainCamera.GetComponent<GameScript>().charlie.GetComponent<iTween>() == null){
            sequence++;
        }
        if(sequence == 9 && isAPussy){
            // Depth 100 makes winCam render over cameras of lower depth; sequence then moves to
            // 10, where no stage matches.
            winCam.camera.depth = 100;
            winCam.GetComponent<deathScript>().activate = true;
            sequence++;
        }
	}
}
