using UnityEngine;

/// <summary>
/// Exposes an AudioSource field for assignment in the inspector.
/// </summary>
public class PausePlay : MonoBehaviour
{
    public AudioSource Source;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Time.timeScale > 0)
        {
        }
    }
}
