using UnityEngine;

/// <summary>
/// Holds a static PlayerMover reference reachable without a scene lookup.
/// </summary>
public class SwipeTutorialAgregator : MonoBehaviour
{
    public static PlayerMover plMover;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
