/*
 * Records the object's position at Start and moves it back there whenever the component is
 * disabled.
 */
using UnityEngine;

public class TargetingForMobs : MonoBehaviour
{
    Vector3 StartPosition;

    private void Start()
    {
        StartPosition = this.transform.position;
    }
    void Update()
    {

    }
    private void OnDisable()
    {
        this.transform.position = StartPosition;
    }
}
