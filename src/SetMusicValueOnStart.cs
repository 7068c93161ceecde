/*
 * Keeps the music and sound sliders and their on/off icons in line with the stored levels, with
 * -80 counting as off. The enable buttons save the current level and drop the slider to -80. The
 * disable buttons put the saved level back.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetMusicValueOnStart : MonoBehaviour
{
    public static SetMusicValueOnStart Instance;
    public Slider MusicSlider;
    public Slider SoundSlider;

    public GameObject MusicEnabled;
    public GameObject MusicDisabled;
    public GameObject SoundEnabled;
    public GameObject SoundDisabled;


    // Use this for initialization
    void Start()
    {
        Instance = this;
        float Music = PlayerPrefs.GetFloat(SuondManager.M_KEY);
        float Sound = PlayerPrefs.GetFloat(SuondManager.S_KEY);
        // Until "FirstStartSlider" is nonzero, the sliders keep the values they already have.
        if (PlayerPrefs.GetInt("FirstStartSlider", 0) != 0)
        {
            MusicSlider.value = Music;
            SoundSlider.value = Sound;
        }

        // A value of -80 or below counts as off; a missing key reads 0 and shows as on.
        if (Music > -80f)
        {
            MusicEnabled.SetActive(true);
            MusicDisabled.SetActive(false);
        }
        else
        {
            MusicEnabled.SetActive(false);
            MusicDisabled.SetActive(true);
        }

        if (Sound > -80f)
        {
            SoundEnabled.SetActive(true);
            SoundDisabled.SetActive(false);
        }
        else
        {
            SoundEnabled.SetActive(false);
            SoundDisabled.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OnMusicEnButtonClick()
    {
        // Saved so OnMusicDisButtonClick can restore it; if nothing was ever saved, the restore
        // sets 0.
        PlayerPrefs.SetFloat("beforeDisMusic", MusicSlider.value);
        MusicSlider.value = -80f;
    }
    public void OnMusicDisButtonClick()
    {
        MusicSlider.value = PlayerPrefs.GetFloat("beforeDisMusic");
    }
    public void OnSoundEnButtonClick()
    {
        PlayerPrefs.SetFloat("beforeDisSound", SoundSlider.value);
        SoundSlider.value = -80f;
    }
    public void OnSoundDisButtonClick()
    {
        SoundSlider.value = PlayerPrefs.GetFloat("beforeDisSound");
    }
}
