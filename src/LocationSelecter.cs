/*
 * Keeps one live copy of a chosen location prefab, picked by index from LocationPool; the index
 * comes from the "WhichLoc" preference at start (0 if unset) and must lie within the pool's
 * bounds.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocationSelecter : MonoBehaviour {

    public int WhichLocation;
    public GameObject Location;

    public int LocationNow;
    public List<GameObject> LocationPool = new List<GameObject>();
    public List<Sprite> IconsForLocation = new List<Sprite>();
	// Use this for initialization
	void Start () {
        WhichLocation = PlayerPrefs.GetInt("WhichLoc");
        LocationNow = WhichLocation;

	}
    public void SetLocation()
    {
        // Destroying the previous instance first keeps only one spawned location in the scene; the
        // clone takes the pool entry's own position and rotation.
        if (Location)
        {
            Destroy(Location);
        }
         Location = Instantiate(LocationPool[WhichLocation], LocationPool[WhichLocation].transform.position, LocationPool[WhichLocation].transform.rotation);
        Location.SetActive(true);
        LocationNow = WhichLocation;
        
    }
    // Update is called once per frame
    void Update () {
		
	}
}
