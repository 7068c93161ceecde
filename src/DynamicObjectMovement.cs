/*
 * Moves the object back and forth between its start position and that position plus displacement,
 * at speed units per second.
 */
using UnityEngine;

public class DynamicObjectMovement : MonoBehaviour
{
    private Vector3 pos;
    private Vector3 pos2;
    public Vector3 displacement = new Vector3(-7.0f, 0.0f, 0.0f);
    public float speed = 1.0f;
    Vector3 target;
    // Use this for initialization
    void Start()
    {
        pos = transform.position;
        pos2 = pos + displacement;
        // Starting with pos2 as the target makes the first leg head toward the displaced point.
        target = pos2;
    }

    // Update is called once per frame
    void Update()
    {
        if (target == pos2)
        {
            float dist = Vector3.Distance(transform.position, pos2);
            Vector3 dir = (target - transform.position).normalized;
            // Clamping the step to the remaining distance lands exactly on pos2, so the equality
            // test can succeed. At speed 1 over 7 units, the leg takes about 7 seconds.
            transform.position += dir * Mathf.Min(dist, speed * Time.deltaTime);
            if (transform.position == pos2)
            {
                target = pos;
            }
        }
        // This is not an else, so after a switch the return leg starts in the same frame.
        if (target == pos)
        {
            float dist = Vector3.Distance(transform.position, pos);
            Vector3 dir = (target - transform.position).normalized;
            transform.position += dir * Mathf.Min(dist, speed * Time.deltaTime);
            if (transform.position == pos)
            {
                target = pos2;
            }
        }
    }
}
