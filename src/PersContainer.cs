/*
 * Spawns one character model from PersPool as a child of Player, picked by the WhichPers index,
 * and puts it on layer 10. Start does this once, and SetPers swaps the current model for the one
 * at the current WhichPers, so callers change WhichPers before calling it.
 */
using UnityEngine;
using System.Collections.Generic;

public class PersContainer : MonoBehaviour
{
    public int WhichPers;
    public GameObject Pers;
    public Vector3 offset;
    public Vector3 _Rotation;
    public List<GameObject> PersPool = new List<GameObject>();
    public List<Sprite> IconsForSelecter = new List<Sprite>();
    public GameObject Player;

    // Use this for initialization
    void Start()
    {
        // An inspector value of 0 means use the stored choice; an unset key also reads as 0,
        // giving index 0.
        if (WhichPers == 0)
        {
            WhichPers = PlayerPrefs.GetInt("WhichPers");
        }

        Pers = Instantiate(PersPool[WhichPers], Player.transform.position + offset, Quaternion.Euler(_Rotation));
        Pers.transform.parent = Player.transform;
        // Set after parenting so the model's rotation is _Rotation relative to Player.
        Pers.transform.localRotation = Quaternion.Euler(_Rotation);
        Pers.layer = 10;
    }

    public void SetPers()
    {
        if (Pers)
        {
            Destroy(Pers);
        }
        Pers = Instantiate(PersPool[WhichPers], Player.transform.position + offset, Quaternion.Euler(_Rotation));
        Pers.transform.parent = Player.transform;
        Pers.transform.localRotation = Quaternion.Euler(_Rotation);
        Pers.layer = 10;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
