/*
 * Checks the settings panel and sound wiring. Slider values reach the mixer's MusicVol and
 * SoundsVol and PlayerPrefs, the on and off icons follow the music level, and run events set their
 * own clips on separate sources.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 8 and 9: settings and sounds.</summary>
public class SoundTests
{
    static float Mixer(Scene s, string name)
    {
        s.Sound.MasterMixer.GetFloat(name, out float value);
        return value;
    }

    [Fact]
    public void SettingsSaveLevelsSwitchIconsAndMuteRestores()
    {
        string prefs = Launch.Prefs();
        Scene s = Launch.Start(prefs);
        // A new prefs file starts music at -40 and saves it under S_KEY.
        Assert.Equal(-40, s.Settings.MusicSlider.value);
        Assert.Equal(-40, PlayerPrefs.GetFloat(SuondManager.S_KEY));
        Launch.Type(s, "click Settings");
        Assert.True(s.MainAnimator.GetBool("SS"));

        // -80 counts as muted and shows the disabled icon, while -79 counts as on.
        Launch.Type(s, "slider MusicSlider -80");
        Assert.Equal(-80, Mixer(s, "MusicVol"));
        Assert.True(s.Settings.MusicDisabled.activeSelf && !s.Settings.MusicEnabled.activeSelf);
        Launch.Type(s, "slider MusicSlider -79", "slider SoundSlider 5");
        Assert.True(s.Settings.MusicEnabled.activeSelf && !s.Settings.MusicDisabled.activeSelf);
        Assert.Equal(5, Mixer(s, "SoundsVol"));

        // The enabled icon mutes to -80. The disabled icon restores the level from before, -79.
        Launch.Type(s, "click MusicEnabled");
        Assert.Equal(-80, s.Settings.MusicSlider.value);
        Launch.Type(s, "click MusicDisabled", "click BackFromSettings");
        Assert.Equal(-79, s.Settings.MusicSlider.value);
        Assert.False(s.MainAnimator.GetBool("SS"));

        // Both levels and both icons come back after a relaunch.
        s = Launch.Start(prefs);
        Assert.Equal(-79, s.Settings.MusicSlider.value);
        Assert.Equal(5, s.Settings.SoundSlider.value);
        Assert.True(s.Settings.MusicEnabled.activeSelf && s.Settings.SoundEnabled.activeSelf);
    }

    [Fact]
    public void EachEventPlaysItsOwnClipAndLoseIsNotRestarted()
    {
        Scene s = Launch.Start(Launch.Prefs("FirstStart", 1, "Loc1", 1, "WhichLoc", 1));
        // Location 1 with W runs into the tree. Lose is playing and is listed only once over the
        // 20 frames.
        Launch.Type(s, "click Play", "click Loction(Clone)", "key W 15", "wait 20");
        Assert.Equal("Game", s.Sound.MenuSource.clip.name);
        Assert.Equal("Move", s.Sound.WalkSource.clip.name);
        Assert.Equal("Tree", s.Sound.TreeSource.clip.name);
        Assert.True(s.Sound.LoseSource.isPlaying);
        Assert.Equal(1, Launch.Played("Lose"));
    }
}
