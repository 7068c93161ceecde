/*
 * Hops the object one grid unit at a time toward a target Transform, using DOTween jumps. Update
 * measures the offset to the target. Once the step timer has passed, it asks MoveMain for a step
 * on each axis whose offset exceeds Sens. MoveMain restarts the timer, copies the target's
 * rotation, starts the jump and plays a walk sound.
 */
using DG.Tweening;

using UnityEngine;
public class MobMover : MonoBehaviour
{
    public float MoveSpeed;

    public float TimeBetweenSteps;

    public float jumpHeight;
    public float jumpHeightIntoWall;

    public float Sens;


    public Transform target;
    private float timeForStep;
    private Vector3 LocalStartPos;

    private Vector3 TargetPosition;
    private Vector3 StartPosition;
    private bool StopMove;
    public bool LeftWall;
    public bool RightWall;
    public bool ForwardWall;
    public bool BackwardWall;
    private float yTarget;

    public float xSteps;
    public float zSteps;
    // Use this for initialization
    void Start()
    {

        StartPosition = transform.position;
        TargetPosition = transform.position;
        // No step can happen before half a second of play time.
        timeForStep = 0.5f;
    }

    // Update is called once per frame
    void Update()
    {

        Vector = target.transform.position - transform.position;
        if (Time.time > timeForStep)
        {





            // The first MoveMain call resets timeForStep, so with a non-negative TimeBetweenSteps
            // the later calls in that frame do nothing. As a result z steps win over x, and only
            // one step is taken per interval.
            if (Vector.z > Sens)
            {
                MoveMain(0, 1, 0);
            }
            if (Vector.z < -Sens)
            {
                MoveMain(0, -1, 0);
            }
            if (Vector.x > Sens)
            {
                MoveMain(1, 0, 0);
            }
            if (Vector.x < -Sens)
            {
                MoveMain(-1, 0, 0);
            }




            StopMove = false;
        }
    }
    public Vector3 Vector;
    public void MoveMain(int StepX, int StepZ, float RotationY)
    {
        if (Time.time > timeForStep)
        {


            timeForStep = Time.time + TimeBetweenSteps;
            transform.rotation = target.transform.rotation;

            // Height stays at the starting y, while x and z each move at most one unit from the
            // current position.
            TargetPosition = new Vector3(transform.position.x + StepX, StartPosition.y, transform.position.z + StepZ);




            // MoveSpeed is the jump's duration in seconds.
            transform.DOJump(TargetPosition, jumpHeight, 0, MoveSpeed, false);

            StopMove = true;
            SuondManager.Instance.PlayMobWalk();
        }
    }

}
