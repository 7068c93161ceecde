using UnityEngine;

public class MoveScore : MonoBehaviour
{
    Renderer rend;
    float a = 255;
    // Use this for initialization
    void Start()
    {
        rend = GetComponent<Renderer>();

        // Each popup removes itself one second after it starts.
        Destroy(gameObject, 1);
    }

    // Update is called once per frame
    void Update()
    {
        // It rises along its own up axis at one unit per second.
        transform.position += transform.up * Time.deltaTime;
        a = Mathf.MoveTowards(a, 0, 255 * Time.deltaTime);
        rend.material.color = new Color32(255, 255, 255, (byte)a);


    }
}
