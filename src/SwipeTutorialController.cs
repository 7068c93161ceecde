/*
 * Drives the swipe tutorial from the player's grid position. Start puts PlMover into tutorial
 * mode. Each frame while the menu is in the Tutorial state, the current xSteps/zSteps cell picks
 * which single swipe hint is shown. It also sets PlMover's four wall flags so that only that
 * direction is open. At (-2, 5) every hint is hidden and every direction is walled.
 */
using UnityEngine;

public class SwipeTutorialController : MonoBehaviour
{
    public GameObject SwL;
    public GameObject SwR;
    public GameObject SwD;
    public GameObject SwU;
    public PlayerMover PlMover;
    void Start()
    {
        // TutorSet.OnDisable sets this flag back to false.
        PlMover.Tutor = true;
    }
    void Update()
    {
        // Outside the Tutorial state, the hints and walls are left as they were.
        if (MenuScript.Instance.state == MenuScript.MenuState.Tutorial)
        {
            // Start cells and the cell before the final leg: only a left move is allowed, so only
            // the left hint shows.
            if ((PlMover.xSteps == 0 && PlMover.zSteps == 0) || (PlMover.xSteps == -1 && PlMover.zSteps == 4) || (PlMover.xSteps == -1 && PlMover.zSteps == 0))
            {
                // The cell checks are disjoint, so at most one branch fires per frame. A cell that
                // matches none of them keeps the previous hints and walls.
                SwL.SetActive(true);
                SwU.SetActive(false);
                SwR.SetActive(false);
                SwD.SetActive(false);
                PlMover.ForwardWall = true;
                PlMover.BackwardWall = true;
                PlMover.LeftWall = false;
                PlMover.RightWall = true;
            }
            // These five cells open only the forward move and show only the up hint.
            if ((PlMover.xSteps == -2 && PlMover.zSteps == 0) || (PlMover.xSteps == -2 && PlMover.zSteps == 1) || (PlMover.xSteps == -1 && PlMover.zSteps == 3) || (PlMover.xSteps == -1 && PlMover.zSteps == 2) || (PlMover.xSteps == -2 && PlMover.zSteps == 4))
            {
                SwL.SetActive(false);
                SwU.SetActive(true);
                SwR.SetActive(false);
                SwD.SetActive(false);
                PlMover.ForwardWall = false;
                PlMover.BackwardWall = true;
                PlMover.LeftWall = true;
                PlMover.RightWall = true;
            }
            // This single cell opens only the right move.
            if (PlMover.xSteps == -2 && PlMover.zSteps == 2)
            {
                SwL.SetActive(false);
                SwU.SetActive(false);
                SwR.SetActive(true);
                SwD.SetActive(false);
                PlMover.ForwardWall = true;
                PlMover.BackwardWall = true;
                PlMover.LeftWall = true;
                PlMover.RightWall = false;
            }
            // At this end cell all hints are off and all walls are closed, so no move is open from
            // here.
            if (PlMover.xSteps == -2 && PlMover.zSteps == 5)
            {
                SwL.SetActive(false);
                SwU.SetActive(false);
                SwR.SetActive(false);
                SwD.SetActive(false);
                PlMover.ForwardWall = true;
                PlMover.BackwardWall = true;
                PlMover.LeftWall = true;
                PlMover.RightWall = true;
            }
        }
    }
}
