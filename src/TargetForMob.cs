using UnityEngine;

/// <summary>
/// Singleton reachable as TargetForMob.Instance; the last instance to wake wins.
/// </summary>
public class TargetForMob : MonoBehaviour
{
    public static TargetForMob Instance;
    void Awake()
    {
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {

    }
    void SetTarget(Transform target)
    {

    }
    // Update is called once per frame
    void Update()
    {

    }
}
