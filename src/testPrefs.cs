using UnityEngine;

/// <summary>
/// Logs the stored float, 0 on the first run, then stores 123.45, so later runs log 123.45.
/// </summary>
public class testPrefs : MonoBehaviour
{

    string key = "testKey";

    // Use this for initialization
    void Start()
    {

        Debug.Log(PlayerPrefs.GetFloat(key));

        PlayerPrefs.SetFloat(key, 123.45f);
        PlayerPrefs.Save();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
