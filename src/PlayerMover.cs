/*
 * Moves a player one grid cell at a time and tracks which sides are blocked. MoveMain takes a unit
 * step and a facing angle. It either jumps one cell or, when that side's wall flag is set, hops in
 * place and turns. Update refreshes the four wall flags each frame, except while Tutor is set, and
 * checks for ground below. With no ground the player sinks, a fall sound plays once and swRotTest
 * movement is disabled until OnEnable resets it. Steps are throttled by timeForStep.
 */
using UnityEngine;
using DG.Tweening;

public class PlayerMover : MonoBehaviour
{
    public float MoveSpeed;
    public float TimeBetweenSteps;
    public float jumpHeight;
    public float jumpHeightIntoWall;
    public SwipeRotationTest swRotTest;

    /// <summary>
    /// Time before which MoveMain ignores input; each accepted step sets it to now plus
    /// TimeBetweenSteps.
    /// </summary>
    private float timeForStep;


    private Vector3 LocalPlayerStartPos;
    private Vector3 LocalPlayerTargetPos;
    private Vector3 PlayerStartPosition;
    private bool StopMove;
    public bool LeftWall;
    public bool RightWall;
    public bool ForwardWall;
    public bool BackwardWall;

    private float yTarget;

    /// <summary>
    /// Cell offsets summed from PlayerStartPosition: two steps right and one forward give a target
    /// of (2, 0.35, 1).
    /// </summary>
    public float xSteps;
    public float zSteps;
    public bool Tutor;
    public bool Down;

    void OnEnable()
    {
        Down = false;
        swRotTest.canMove = true;
    }

    void Start()
    {

        PlayerStartPosition = new Vector3(0,0.35f,0);
        LocalPlayerTargetPos = new Vector3(0, 0.35f, 0);

        // Any nonzero stored "FirstStart" turns Tutor off; otherwise the inspector value is kept.
        if (PlayerPrefs.GetInt("FirstStart", 0) != 0)
        {
            Tutor = false;
        }

    }

    void Update()
    {
        if (!Tutor)
        {
            RaycastHit hit;
            // One-unit linecast: a "Wall" within one unit sets the flag, no hit clears it, and a
            // hit on anything else leaves it unchanged.
            if (Physics.Linecast(transform.position, transform.position + Vector3.left, out hit))
            {
                if (hit.collider.tag == "Wall")
                {

                    Debug.DrawLine(transform.position, hit.point);
                    if (!LeftWall)
                    {
                        LeftWall = true;
                    }
                }
            }
            else
            {
                if (LeftWall)
                {
                    LeftWall = false;
                }
            }
            RaycastHit hit2;
            if (Physics.Linecast(transform.position, transform.position + Vector3.right, out hit2))
            {
                if (hit2.collider.tag == "Wall")
                {

                    Debug.DrawLine(transform.position, hit2.point);
                    if (!RightWall)
                    {
                        RightWall = true;
                    }
                }
            }
            else
            {
                if (RightWall)
                {
                    RightWall = false;
                }
            }

            RaycastHit hit3;
            if (Physics.Linecast(transform.position, transform.position + Vector3.forward, out hit3))
            {
                if (hit3.collider.tag == "Wall")
                {

                    Debug.DrawLine(transform.position, hit3.point);
                    if (!ForwardWall)
                    {
                        ForwardWall = true;
                    }
                }
            }
            else
            {
                if (ForwardWall)
                {
                    ForwardWall = false;
                }
            }

            RaycastHit hit4;
            if (Physics.Linecast(transform.position, transform.position + Vector3.back, out hit4))
            {
                if (hit4.collider.tag == "Wall")
                {

                    Debug.DrawLine(transform.position, hit4.point);
                    if (!BackwardWall)
                    {
                        BackwardWall = true;
                    }
                }
            }
            else
            {
                if (BackwardWall)
                {
                    BackwardWall = false;
                }
            }

        }

       
            RaycastHit hit5;
            // 1 << 8 limits the check to layer 8, one unit straight down.
            if (Physics.Linecast(transform.position, transform.position + Vector3.down, out hit5, 1 << 8))
            {
                Debug.DrawLine(transform.position, hit5.point);
            }
            else
            {

                // Without ground this tween is started again on every frame.
                transform.DOMoveY(-40f,3f);
            if (!Down)
                {
                    SuondManager.Instance.PlayDown();
                    Down = true;
                    swRotTest.canMove = false;
                    
                }
            }
            

        if (Time.time > timeForStep)
        {
            StopMove = false;
        }

    }

    public void MoveMain(int StepX, int StepZ, float RotationY)
    {
        if (Time.time > timeForStep)
        {
            // && binds tighter than ||, so each direction is tested only against its own wall; a
            // blocked step leaves xSteps, zSteps and the position unchanged.
            if (StepX == 1 && RightWall || StepX == -1 && LeftWall || StepZ == 1 && ForwardWall || StepZ == -1 && BackwardWall)
            {
                timeForStep = Time.time + TimeBetweenSteps;
                transform.rotation = Quaternion.Euler(0, RotationY, 0);
                timeForStep = Time.time + TimeBetweenSteps;
                transform.DOBlendableMoveBy(new Vector3(0, jumpHeightIntoWall, 0), 0.2f).SetLoops(2, LoopType.Yoyo);
                // The rotation is first snapped to RotationY, and then this turns a further
                // RotationY-180 degrees over 0.5 s.
                transform.DOBlendableRotateBy(new Vector3(0, RotationY-180, 0), 0.5f);
                StopMove = true;
            }
            else
            {
                timeForStep = Time.time + TimeBetweenSteps;
                transform.rotation = Quaternion.Euler(0, RotationY, 0);

                zSteps = zSteps + StepZ;
                xSteps = xSteps + StepX;
                LocalPlayerTargetPos = new Vector3(PlayerStartPosition.x + xSteps, PlayerStartPosition.y, PlayerStartPosition.z + zSteps);

                // MoveSpeed is the jump's duration in seconds, so a larger value makes the step
                // slower.
                transform.DOJump(LocalPlayerTargetPos, jumpHeight, 0, MoveSpeed);
                StopMove = true;
                SuondManager.Instance.PlayWalk();
            }
        }
    }
}
