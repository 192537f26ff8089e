/*
 * Floating text that, once started, climbs 50 units per second and is destroyed after rising 50
 * above its Start height.
 */
using UnityEngine;

public class DamageTicker : MonoBehaviour {

    public bool start = false;
    private float startY;
    TextMesh t;
	void Start () {
        t = transform.GetComponent<TextMesh>();
        startY = transform.position.y;
	}
	public void setString(string newText)
    {
        // The TextMesh is fetched here as well because callers set the text right after
        // Instantiate, before Start has run.
        t = transform.GetComponent<TextMesh>();
        t.text = newText;
    }
	void Update () {
        if (start)
        {
            if (transform.position.y >= startY + 50)
            {
                Destroy(gameObject);
            }
            transform.position = new Vector3(transform.position.x, transform.position.y + 50 * Time.deltaTime, transform.position.z);
        }
	}
}
