using UnityEngine;

/// <summary>
/// Only holds tutorial references; Start and Update do nothing.
/// </summary>
public class FirstStart : MonoBehaviour {

    public GameObject Tutorial;
    public GameObject SwipeTutorialController;
    public GameObject SwipeLeft;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
