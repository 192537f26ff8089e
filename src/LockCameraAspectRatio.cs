using UnityEngine;

public class LockCameraAspectRatio : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// On a 4:3 window scaleheight is 1.333 / 1.778 = 0.75, so the viewport is 75% tall with
		// 12.5% bars above and below.
		float targetaspect = 16.0f / 9.0f;
 
        // determine the game window's current aspect ratio
        float windowaspect = (float)Screen.width / (float)Screen.height;
     
        // current viewport height in scaling units based on width
        float scaleheight = windowaspect/targetaspect;
     
        // obtain camera component so we can modify its viewport
        Camera camera = GetComponent<Camera>();
     
        // if scaled height is less than current height, add letterbox
        if (scaleheight < 1.0f)
        {  
            Rect rect = camera.rect;
         
            rect.width = 1.0f;
            rect.height = scaleheight;
            rect.x = 0;
            rect.y = (1.0f - scaleheight)/2.0f;
         
            camera.rect = rect;
        }
        else // add pillarbox
        {
            // On a wider window, e.g. scaleheight 1.3125, width is about 0.762 and x about 0.119,
            // centering it.
            float scalewidth = 1.0f / scaleheight;
         
            Rect rect = camera.rect;
         
            rect.width = scalewidth;
            rect.height = 1.0f;
            rect.x = (1.0f - scalewidth)/2.0f;
            rect.y = 0;
         
            camera.rect = rect;
        }
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
