using UnityEngine;
public class MoveMob : MonoBehaviour
{
    public NavMeshAgent na;
    public Transform tg;
    // Use this for initialization
    void Start()
    {
        // The destination is set once; later moves of tg are not followed.
        na.SetDestination(tg.position);
    }

    // Update is called once per frame
    void Update()
    {
       
    }
}
