using UnityEngine;
using UnityEngine.UI;

public class SliderFirstStart : MonoBehaviour
{
    public Slider slider;
    public Slider slider2;


    // Use this for initialization
    void Start()
    {
        // First launch only: both sliders start at -40, halfway to the -80 mute level, and the
        // flag stops this on later runs.
        if (PlayerPrefs.GetInt("FirstStartSlider", 0) == 0)
        {
            slider.value = -40;
            slider2.value = -40;
            PlayerPrefs.SetInt("FirstStartSlider", 1);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
