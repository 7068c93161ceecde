/*
 * Holds the game's audio: one AudioSource per kind of sound, each fed from its own list of clips,
 * plus an AudioMixer whose music and sound volumes are set from UI values. Each Play method picks
 * a random clip from its list, puts it on the matching source and starts it. Menu and game music
 * share MenuSource, so starting one replaces the other. Volume changes are saved to PlayerPrefs
 * and swap the on/off objects held by SetMusicValueOnStar. Other code reaches the component
 * through the static Instance that Awake sets.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Audio;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SuondManager : MonoBehaviour
{
    /// <summary>
    /// These are the PlayerPrefs keys under which VolSounds and VolMusic save the last mixer
    /// volume.
    /// </summary>
    public static string S_KEY = "soundVol";
    public static string M_KEY = "musicVol";
    /// <summary>
    /// Awake sets this without any check, so if several instances exist, the last one to wake wins.
    /// </summary>
    public static SuondManager Instance;
    public SetMusicValueOnStart SetMusicValueOnStar;
    public AudioSource WalkSource;
    public AudioSource CoinSource;
    public AudioSource MobWalkSource;
    public AudioSource TreeSource;
    public AudioSource ChestSource;
    public AudioSource WaterSource;
    public AudioSource DownSource;
    public AudioSource BuyPersSource;
    public AudioSource BuyLocSource;
    public AudioSource MenuSource;
    public AudioSource LoseSource;
    public AudioSource WinSource;
    public AudioMixer MasterMixer;
    [Range(-80f, 20f)] public float MusicVolume;
    [Range(-80f, 20f)] public float SoundVolume;
    public List<AudioClip> Move = new List<AudioClip>();
    public List<AudioClip> Coin = new List<AudioClip>();
    public List<AudioClip> Water = new List<AudioClip>();
    public List<AudioClip> Chest = new List<AudioClip>();
    public List<AudioClip> Tree = new List<AudioClip>();
    public List<AudioClip> MobMove = new List<AudioClip>();
    public List<AudioClip> Down = new List<AudioClip>();
    public List<AudioClip> BuyPers = new List<AudioClip>();
    public List<AudioClip> BuyLoc = new List<AudioClip>();
    public List<AudioClip> Lose = new List<AudioClip>();
    public List<AudioClip> Win = new List<AudioClip>();
    public List<AudioClip> Menu = new List<AudioClip>();
    public List<AudioClip> Game = new List<AudioClip>();
    void Awake()
    {
        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Saves the value and pushes it to the mixer's MusicVol parameter. It then shows the enabled
    /// object for anything above -80 and the disabled one at -80 or below. For example, -80 counts
    /// as off and -79.9 counts as on.
    /// </summary>
    public void VolMusic(float MusVol)
    {
        PlayerPrefs.SetFloat(M_KEY, MusVol);
        PlayerPrefs.Save();
        MasterMixer.SetFloat("MusicVol", MusVol);
        if (MusVol > -80)
        {
            SetMusicValueOnStar.MusicEnabled.SetActive(true);
            SetMusicValueOnStar.MusicDisabled.SetActive(false);
        }
        else
        {
            SetMusicValueOnStar.MusicEnabled.SetActive(false);
            SetMusicValueOnStar.MusicDisabled.SetActive(true);
        }
    }
    /// <summary>
    /// Follows the same steps as VolMusic, but for the SoundsVol parameter and the sound on/off
    /// objects.
    /// </summary>
    public void VolSounds(float SoundVol)
    {
        PlayerPrefs.SetFloat(S_KEY, SoundVol);
        PlayerPrefs.Save();
        MasterMixer.SetFloat("SoundsVol", SoundVol);
        if (SoundVol > -80)
        {
            SetMusicValueOnStar.SoundEnabled.SetActive(true);
            SetMusicValueOnStar.SoundDisabled.SetActive(false);
        }
        else
        {
            SetMusicValueOnStar.SoundEnabled.SetActive(false);
            SetMusicValueOnStar.SoundDisabled.SetActive(true);
        }
    }
    /// <summary>
    /// Stops only MenuSource, which carries both menu and game music; the effect sources keep
    /// playing.
    /// </summary>
    public void StopOnPause()
    {
        MenuSource.Stop();
    }
    public void MenuMusic()
    {
        // Integer Random.Range excludes its upper bound, so any index from 0 to Count-1 can come
        // up. An empty list gives Range(0, 0) = 0, and the indexer then throws.
        MenuSource.clip = Menu[Random.Range(0, Menu.Count)];
        MenuSource.Play();
    }
    public void GameMusic()
    {
        MenuSource.clip = Game[Random.Range(0, Game.Count)];
        MenuSource.Play();
    }
    public void PlayLose()
    {
        LoseSource.clip = Lose[Random.Range(0, Lose.Count)];
        // Unlike the other Play methods, Play is skipped while LoseSource is still playing, so a
        // repeated call does not restart it.
        if (LoseSource.isPlaying == false)
            LoseSource.Play();
    }
    public void PlayWin()
    {
        WinSource.clip = Win[Random.Range(0, Win.Count)];
        WinSource.Play();
    }
    /// <summary>
    /// This method and the Play methods below it call Play unconditionally, which restarts the
    /// source on the new clip and cuts off any sound still playing.
    /// </summary>
    public void PlayWalk()
    {
        WalkSource.clip = Move[Random.Range(0, Move.Count)];
        WalkSource.Play();
    }
    public void PlayCoin()
    {
        CoinSource.clip = Coin[Random.Range(0, Coin.Count)];
        CoinSource.Play();
    }
    public void PlayMobWalk()
    {
        MobWalkSource.clip = MobMove[Random.Range(0, MobMove.Count)];
        MobWalkSource.Play();
    }
    public void PlayTree()
    {
        TreeSource.clip = Tree[Random.Range(0, Tree.Count)];
        TreeSource.Play();
    }
    public void PlayChest()
    {
        ChestSource.clip = Chest[Random.Range(0, Chest.Count)];
        ChestSource.Play();
    }
    public void PlayWater()
    {
        WaterSource.clip = Water[Random.Range(0, Water.Count)];
        WaterSource.Play();
    }
    public void PlayDown()
    {
        DownSource.clip = Down[Random.Range(0, Down.Count)];
        DownSource.Play();
    }
    public void PlayBuyPers()
    {
        BuyPersSource.clip = BuyPers[Random.Range(0, BuyPers.Count)];
        BuyPersSource.Play();
    }
    public void PlayBuyLoc()
    {
        BuyLocSource.clip = BuyLoc[Random.Range(0, BuyLoc.Count)];
        BuyLocSource.Play();
    }

}
