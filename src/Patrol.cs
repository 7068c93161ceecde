/*
 * Sends the agent to its next patrol point whenever its path is empty, looping through points.
 */
using UnityEngine;

public class Patrol : MonoBehaviour
{
    private AgentComponent agentComponent;
    private Agent agent;
    public Transform[] points;
    private int pointPos;
    // Use this for initialization
    void Start()
    {
        agentComponent = transform.GetComponent<AgentComponent>();
        agent = agentComponent.agent;
    }

    // Update is called once per frame
    void Update()
    {
        if (points != null && points.Length > 0 && agent.path.Count == 0)
        {
            // pointPos is raised before use, so the first goal is points[1]. With three points the
            // order is 1, 2, 0, 1, and with one point it is always 0.
            pointPos++;
            if (pointPos >= points.Length)
            {
                pointPos = 0;
            }
            agent.GoTo(points[pointPos].position);

        }
    }
}
