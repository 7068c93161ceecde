using UnityEngine;

public class DisIffNotFirst : MonoBehaviour {

    public GameObject swipeLeft;
	// Use this for initialization
	void Start () {

        
            // Shows swipeLeft every time this component starts, with no condition.
            swipeLeft.SetActive(true);
    }
    // Update is called once per frame
    void Update () {
		
	}
}
