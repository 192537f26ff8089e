/*
 * Moves the object along x at 600 units per second until it reaches the x of GameScript's
 * closestEnemy, then explodes that enemy and destroys itself; with no enemy it flies to x 1200 and
 * is destroyed there.
 */
using UnityEngine;

public class thrownObject : MonoBehaviour {
    public Vector3 moveTo;
    public bool noMove = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if(!noMove){
            // Read every frame, so the target follows whichever enemy is closest now; at 60 fps
            // each step is 10 units.
            GameObject enemy = Camera.mainCamera.GetComponent<GameScript>().closestEnemy;
            float spot = 0;
            if(enemy != null){
                spot = enemy.transform.position.x;
            }else{
                spot = 1200;
            }
            gameObject.transform.position = new Vector3(transform.position.x + 600*Time.deltaTime, transform.position.y, transform.position.z);
            if(transform.position.x >= spot){
                if(enemy != null){
                    enemy.GetComponent<Enemy>().explode();
                }
                Destroy(this.gameObject);
            }
        }
	}
}
