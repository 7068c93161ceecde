/*
 * Drives the Animation component from the agent's movement. "Take 001" plays once at start. Each
 * frame then cross-fades to "forward" while the agent's path has entries, and to "awake"
 * otherwise.
 */
using UnityEngine;

public class AnimationControl : MonoBehaviour
{
    private Animation anim;
    private AgentComponent agentComponent;
    // Use this for initialization
    void Start()
    {
        anim = transform.GetComponent<Animation>();
        agentComponent = transform.GetComponent<AgentComponent>();
        anim.Play("Take 001");
    }

    // Update is called once per frame
    void Update()
    {
        if (agentComponent.agent.path.Count > 0)
        {
            anim.CrossFade("forward");
        }
        else
        {
            anim.CrossFade("awake");
        }
    }
}
