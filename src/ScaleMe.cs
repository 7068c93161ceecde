using UnityEngine;

public class ScaleMe : MonoBehaviour
{
    public Vector3 scScale;
    public float ScaleMeAll;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Applied every frame so ScaleMeAll can change at runtime; 2 gives (2, 2, 2).
        scScale = Vector3.one * ScaleMeAll;
        GetComponent<RectTransform>().localScale = scScale;
    }
}
