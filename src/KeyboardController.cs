using UnityEngine;

public class KeyboardController : MonoBehaviour {

    public PlayerMover PlMover;
    public int StepLenght;
	// Use this for initialization
	void Start () {
		
	}
	 
	// Update is called once per frame
	void Update () {
        // Input is off while the swipe input is off (after a fall or a loss).
        if (!PlMover.swRotTest.canMove)
        {
            return;
        }
        // GetKey fires every held frame; several held keys issue several moves in W, S, A, D
        // order.
        if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
        {
            PlMover.MoveMain(0,StepLenght, 0);
        }
        if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
        {
            PlMover.MoveMain(0,-StepLenght, 180);
        }
        if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
        {
            // 270 is the same facing as the -90 used for swipes.
            PlMover.MoveMain(-StepLenght,0, 270);
        }
        if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
        {
            PlMover.MoveMain(StepLenght, 0, 90);
        }

    }
}
