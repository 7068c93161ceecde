/*
 * On left-button release, casts a ray from the main camera through the cursor and sends each
 * selected agent in Agent.agents to the hit point. A miss moves no agent.
 */
using UnityEngine;

public class MouseHitTarget : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, Mathf.Infinity))
            {
                foreach (Agent agent in Agent.agents)
                {
                    if (agent.selected)
                    {
                        agent.GoTo(hit.point);
                    }
                }
            }
        }
    }
}
