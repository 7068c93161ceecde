/*
 * Turns a mouse or touch drag over scene geometry into grid moves sent to PlrMover, only while the
 * menu is in Game or Tutorial state. On press it creates two helper objects at the raycast hit:
 * Orient acts as a movable anchor and MainObject follows the pointer. Their offset in Orient's
 * local space decides a single direction flag. Every frame that flag stays set and canMove is
 * true, MoveMain is called again. LateUpdate clears the flags and destroys both helpers on
 * release, and other code can switch input off through canMove.
 */
using UnityEngine;

public class SwipeRotationTest : MonoBehaviour {

    public Camera cam;
    public float Sensivity;
    public int StepLenght;
    public PlayerMover PlrMover;
    bool MoveXright, MoveXleft, MoveZforward, MoveZbackward;
    Vector3 dragOffset;
    float timeToBack;
    public float TimeToBack = 0.05f;



    GameObject Orient;
    GameObject MainObject;
    /// <summary>
    /// Set true at start; the trigger handler sets it false after a fall or a loss, which halts
    /// these moves and keyboard moves.
    /// </summary>
    public bool canMove;
	// Use this for initialization
	void Start () {
        canMove = true;

    }
    public void SetStartX(RaycastHit hit)
    {
    }
    public void SetStartZ(RaycastHit hit)
    {
    }
    // Update is called once per frame
    void Update () {
        if (MenuScript.Instance.State == MenuScript.MenuState.Game || MenuScript.Instance.State == MenuScript.MenuState.Tutorial)
        {
            var ray = cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            
            // The ray reaches at most 100 units, and its hit point serves as the pointer's
            // position in the world.
            if (Physics.Raycast(ray, out hit, 100))
            {

                Debug.DrawLine(ray.origin, hit.point);
            }
        
        
            if (Input.GetMouseButtonDown(0))
            {
                // Both helpers copy this object's rotation, so the drag offset is measured along
                // this object's axes rather than world axes.
                Orient = new GameObject("Orient");
                Orient.transform.position = hit.point;
                Orient.transform.rotation = transform.rotation;

            
                MainObject = new GameObject("MainObject");
                MainObject.transform.position = hit.point;
                MainObject.transform.rotation = transform.rotation;

            
            }
            if (Input.GetMouseButton(0))
            {
            
                // MainObject tracks the pointer only while the button is held, so the offset grows
                // with the drag.
                MainObject.transform.position = hit.point;
                if (Time.time > timeToBack)
                {
                    timeToBack = Time.time + TimeToBack;
                
                

                }
            }
            if (Orient && MainObject)
            {

                // The offset is MainObject's position in Orient's local space; x counts as
                // sideways and z as forward or back, and y is ignored.
                dragOffset = Orient.transform.InverseTransformPoint(MainObject.transform.position);
                if (dragOffset.x > Sensivity && !MenuScript.Instance.MainAnimator.GetBool("pBack"))
                {

                    // Moving the anchor to the pointer restarts the measurement, so a further move
                    // needs another drag longer than Sensivity.
                    Orient.transform.position = hit.point;

                    MoveXright = true;
                    MoveXleft = MoveZforward = MoveZbackward = false;

                

                }

                if (dragOffset.x < -Sensivity && !MenuScript.Instance.MainAnimator.GetBool("pBack"))
                {


                    Orient.transform.position = hit.point;

                    MoveXleft = true;
                    MoveXright = MoveZforward = MoveZbackward = false;

                

                }



                // dragOffset is not recomputed after the anchor moves, so when both axes pass
                // Sensivity the z checks run last and win. Example: with Sensivity 0.5 and offset
                // (0.6, 0, 0.7), MoveXright is set first and then replaced by MoveZforward.
                if (dragOffset.z > Sensivity && !MenuScript.Instance.MainAnimator.GetBool("pBack"))
                {


                    Orient.transform.position = hit.point;

                    MoveZforward = true;
                    MoveXleft = MoveXright = MoveZbackward = false;

                

                }

                if (dragOffset.z < -Sensivity && !MenuScript.Instance.MainAnimator.GetBool("pBack"))
                {



                    Orient.transform.position = hit.point;
                    MoveZbackward = true;
                    MoveXleft = MoveXright = MoveZforward = false;


                

                }
            }



            // A flag stays set until release or another direction replaces it, so holding still
            // after a swipe keeps calling MoveMain every frame.
            if (MoveXright && canMove)
            {

                PlrMover.MoveMain(StepLenght, 0, 90);
            

            }
            if (MoveXleft && canMove)
            {

                PlrMover.MoveMain(-StepLenght, 0, -90);

            
            }


        


            if (MoveZforward && canMove)
            {

                PlrMover.MoveMain(0, StepLenght, 0);

            
            }

            if (MoveZbackward && canMove)
            {

                PlrMover.MoveMain(0, -StepLenght, 180);
            
            }








        }
    }

    void LateUpdate()
    {




        // Running this in LateUpdate lets Update use the helpers and flags for the release frame
        // before they are removed.
        if (Input.GetMouseButtonUp(0))
        {
        
            Destroy(Orient);
            Destroy(MainObject);


            MoveXright = false;
            MoveXleft = false;
            MoveZforward = false;
            MoveZbackward = false;

        
        }
    }
}
