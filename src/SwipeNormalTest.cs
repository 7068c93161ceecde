/*
 * Tracks a mouse or touch drag as screen-pixel offsets from the point where the button went down,
 * clearing everything on release.
 */
using UnityEngine;

public class SwipeNormalTest : MonoBehaviour {


    float startX;
    float startY;
    float distX;
    float distY;
    bool Calculate = false;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0))
        {
            startX = Input.mousePosition.x;
            startY = Input.mousePosition.y;
            Calculate = true;
        }

        // Release is checked before the held test, and on the release frame GetMouseButton is
        // false, so the zeroed values are not overwritten.
        if (Input.GetMouseButtonUp(0))
        {
            startX = 0;
            startY = 0;
            distX = 0;
            distY = 0;
            Calculate = false;
        }

        if (Input.GetMouseButton(0))
        {
            // Example: pressed at (100, 200), now at (160, 190), giving distX 60 and distY -10.
            distX = Input.mousePosition.x - startX;
            distY = Input.mousePosition.y - startY;
        }

    }


}
