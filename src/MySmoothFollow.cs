using UnityEngine;
public class MySmoothFollow : MonoBehaviour {

    public GameObject Target;
    public float SmoothDamp = 0.5f;
    
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Target)
        {
            // Keeps its own height; at 0.5 it closes half the remaining gap each frame.
            transform.position = Vector3.Lerp(transform.position, new Vector3( Target.transform.position.x,transform.position.y, Target.transform.position.z), SmoothDamp);
        }
	}
}
