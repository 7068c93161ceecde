/*
 * Plays runs on prefs that skip the tutorial and own location 1, with WhichLoc choosing the
 * location that the Loction click starts. Location 0 is used for moving, scoring, winning and
 * pausing, and location 1 for the tree, water and mob losses. Tests steer with key, drag and wait
 * commands. They check positions, step counters, scores, time scale, and the clips set on sources
 * or counted by Launch.Played.
 */
using System;
using UnityEngine;
using Xunit;
using static MenuScript.MenuState;

/// <summary>Jobs 5 to 7: a run, pause, results and losses.</summary>
public class RunTests
{
    /// <summary>
    /// FirstStart 1 sends Play straight to the location picker, and Loc1 1 makes location 1 usable.
    /// </summary>
    static Scene Run(int location)
    {
        Scene s = Launch.Start(Launch.Prefs("FirstStart", 1, "Loc1", 1, "WhichLoc", location));
        Launch.Type(s, "click Play", "click Loction(Clone)");
        return s;
    }

    [Fact]
    public void RunHopsBouncesOffWallsScoresAndWins()
    {
        Scene s = Run(0);
        Assert.Equal(Game, s.Menu.state);
        Assert.Equal(new Vector3(0, 0.35f, 0), s.Player.transform.position);
        Assert.Equal("Game", s.Sound.MenuSource.clip.name);

        // A hop left from the start is blocked: xSteps stays 0 and no Move clip is listed.
        Launch.Type(s, "key A 15");
        Assert.Equal(0, s.Mover.xSteps);
        Assert.Equal(0, Launch.Played("Move"));
        // An upward drag of 150 pixels hops forward like W. The two forward hops pass one coin.
        Launch.Type(s, "key W 15", "wait 20", "drag 540 960 540 1110", "wait 30");
        Assert.Equal(2, s.Mover.zSteps);
        Assert.Equal(s.Scores.OneCoinIs, s.Scores.ScoresNow);
        // A rightward drag hops one step along x.
        Launch.Type(s, "wait 20", "drag 540 960 700 960", "wait 30");
        Assert.Equal(1, s.Mover.xSteps);
        Assert.Equal(2 * s.Scores.OneCoinIs, PlayerPrefs.GetInt("Scores"));
        // The label reads 20 with two coins, so OneCoinIs is 10 in this scene.
        Assert.Equal("20", s.Scores.Scores.text);
        // The camera follows the player on x and z, checked to two decimals.
        Assert.Equal(s.Player.transform.position.x, s.Camera.transform.position.x, 2);
        Assert.Equal(s.Player.transform.position.z, s.Camera.transform.position.z, 2);

        // Reaching the chest wins the run and adds OneChestIs.
        Launch.Type(s, "key A 15", "key W 15");
        Assert.Equal(Resoult, s.Menu.state);
        Assert.Equal(2 * s.Scores.OneCoinIs + s.Scores.OneChestIs, s.Scores.ScoresNow);
        Assert.Equal("Win", s.Sound.WinSource.clip.name);
        Launch.Type(s, "click Results");
        Assert.Equal(LocationSelect, s.Menu.state);
    }

    [Fact]
    public void FallingDropsThePlayerOnceAndStopsInput()
    {
        Scene s = Run(0);
        // S from the start falls off the map. The later W and D are ignored, and the Down clip is
        // listed only once.
        Launch.Type(s, "key S 15", "wait 30", "key W 15", "key D 15");
        Assert.True(s.Player.transform.position.y < -1);
        Assert.Equal(-1, s.Mover.zSteps);
        Assert.Equal(0, s.Mover.xSteps);
        Assert.Equal(1, Launch.Played("Down"));
    }

    [Fact]
    public void PauseFocusAndAppPauseStopTimeAndMusic()
    {
        Scene s = Run(0);
        // Each of the three pause routes (the button, losing focus, the app pausing) stops time
        // and music, and Resume restarts both.
        foreach (string pause in new[] { "click Pause", "focus 0", "pause 1" })
        {
            Launch.Type(s, pause);
            Assert.Equal(0, Time.timeScale);
            Assert.False(s.Sound.MenuSource.isPlaying);
            Launch.Type(s, "click Resume");
            Assert.Equal(1, Time.timeScale);
            Assert.True(s.Sound.MenuSource.isPlaying);
        }
        // Leaving from the pause menu hides the player and switches back to the menu music.
        Launch.Type(s, "click Pause", "click BackFromPause");
        Assert.Equal(Normal, s.Menu.state);
        Assert.False(s.Player.activeSelf);
        Assert.Equal("Menu", s.Sound.MenuSource.clip.name);
    }

    [Fact]
    public void TreeAndWaterLoseAfterTheirDelayAMobAtOnce()
    {
        Scene s = Run(1);
        // Hitting a tree prints TreeCollided, but the lose screen shows only 12 frames later.
        Launch.Type(s, "key W 1");
        Launch.Until(s, "TreeCollided");
        Assert.False(s.MainAnimator.GetBool("LoseAct"));
        Launch.Type(s, "wait 12");
        Assert.True(s.MainAnimator.GetBool("LoseAct"));
        Assert.Equal(0, Time.timeScale);
        Launch.Type(s, "click BackFromLose");
        Assert.Equal(Normal, s.Menu.state);
        Assert.Equal("Menu", s.Sound.MenuSource.clip.name);

        Launch.Type(s, "click Play", "click Loction(Clone)", "key A 1");
        // Water hides the player at once. The lose screen comes after more than 20 but at most 30
        // frames.
        Launch.Until(s, "WaterCollided");
        Assert.False(s.Player.activeSelf);
        Launch.Type(s, "wait 20");
        Assert.False(s.MainAnimator.GetBool("LoseAct"));
        Launch.Type(s, "wait 10");
        Assert.True(s.MainAnimator.GetBool("LoseAct"));

        Launch.Type(s, "click BackFromLose", "click Play", "click Loction(Clone)");
        // With no input the mob reaches the player, and this loss shows at once with time stopped.
        Launch.Until(s, "EnemyCollided");
        Assert.True(s.MainAnimator.GetBool("LoseAct"));
        Assert.Equal(0, Time.timeScale);
    }
}
