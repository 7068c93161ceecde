using UnityEngine;
using DG.Tweening;

public class PlayerTrigger : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider oth)
    {
        // Matches by object name, not by tag.
        if (oth.name == "Player")
        {
        }
    }



}
