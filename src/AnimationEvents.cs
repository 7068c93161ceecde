using UnityEngine;

public class AnimationEvents : MonoBehaviour {

    public Animator PlayerAnimator;
    
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Clears all four direction bools; names must match the Animator parameters exactly.
    /// </summary>
    public void ResetAllTriggers()
    {
        PlayerAnimator.SetBool("MoveRight", false);
        PlayerAnimator.SetBool("MoveBackward", false);
        PlayerAnimator.SetBool("MoveLeft", false);
        PlayerAnimator.SetBool("MoveForward", false);
    }
}
