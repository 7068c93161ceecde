using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds a list of objects and a collider flag; EnCol has no body.
/// </summary>
public class TestMassive : MonoBehaviour
{
    public List<GameObject> testObj = new List<GameObject>();
    public bool EnableAllColliders;
    // Start is called before the first frame update
    void Start()
    {

    }
    void Update()
    {

    }
    public void EnCol()
    {

    }
}
