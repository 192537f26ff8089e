/*
 * Shows a short tutorial before play: Start freezes the game through GameScript and hides the
 * level, points and gold objects by zero scale after saving their scales. Each click on continu
 * advances through the four tuts panels; after the last one the saved scales are restored, the
 * Tutorials key is stored so later runs skip it, play resumes and the object destroys itself. If
 * the key already exists, the first Update does the same restoring and cleanup straight away.
 */
using UnityEngine;

public class tutorialScript : MonoBehaviour {
    public GameObject[] tuts = new GameObject[4];
    public int curTut;
    public Transform continu;
    public GameObject level;
    public GameObject points;
    public GameObject gold;

    private Vector3 lS;
    private Vector3 pS;
    private Vector3 gS;
	// Use this for initialization
	void Start () {
        Camera.mainCamera.GetComponent<GameScript>().tutActive = true;
        Camera.mainCamera.GetComponent<GameScript>().stopMove = true;
        lS = level.transform.localScale;
        pS = points.transform.localScale;
        gS = gold.transform.localScale;
        level.transform.localScale = new Vector3(0,0,0);
        points.transform.localScale = new Vector3(0,0,0);
        gold.transform.localScale = new Vector3(0,0,0);
	}
	
	// Update is called once per frame
	void Update () {
        if(!PlayerPrefs.HasKey("Tutorials")){
            if(Input.GetMouseButtonDown(0)){
                RaycastHit hit = new RaycastHit(); 
                Ray ray = this.gameObject.GetComponent<Camera>().ScreenPointToRay  (Input.mousePosition);
                if(Physics.Raycast(ray, out hit)){
                    Debug.Log(hit.transform.name);
                    if(hit.transform == continu){
                        // curTut runs 0 to 3 over the four panels; each step hides the current
                        // panel and shows the next at scale (.33, .4, .4), and a click on the last
                        // one ends the tutorial.
                        if(curTut != 3){
                            tuts[curTut].transform.localScale = new Vector3(0,0,0);
                            curTut ++;
                            tuts[curTut].transform.localScale = new Vector3(.33f, .4f, .4f);
                        }else{
                            level.transform.localScale = lS;
                            points.transform.localScale = pS;
                            gold.transform.localScale = gS;
                            PlayerPrefs.SetInt("Tutorials", 1);
                            Camera.mainCamera.GetComponent<GameScript>().tutActive = false;
                            Camera.mainCamera.GetComponent<GameScript>().stopMove = false;
                            Destroy(this.gameObject); 
                        }
                    } 
                }
            }
        }else{
            level.transform.localScale = lS;
            points.transform.localScale = pS;
            gold.transform.localScale = gS;
            Camera.mainCamera.GetComponent<GameScript>().tutActive = false;
            Camera.mainCamera.GetComponent<GameScript>().stopMove = false;
            Destroy(this.gameObject); 
        }
	}
}
