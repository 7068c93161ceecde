using UnityEngine;
/// <summary>
/// Also runs in the editor, so each enable wipes every saved PlayerPrefs key.
/// </summary>
[ExecuteInEditMode]
public class ClearPrefs : MonoBehaviour {

    void OnEnable()
    {
        PlayerPrefs.DeleteAll();
        Debug.Log("Prefs Cleared");
    }
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
