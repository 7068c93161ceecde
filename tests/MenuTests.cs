/*
 * Drives the menu flows end to end through Launch. Each test starts the program on a new
 * PlayerPrefs file from Launch.Prefs, types click, key, drag and wait commands, and then checks
 * the menu state, animator flags, carousel price labels and saved prefs. Calling Launch.Start
 * again on the same prefs path checks what was stored, because Start saves PlayerPrefs before the
 * next launch. The tests share static state such as SceneLoop and PlayerPrefs, so the assembly
 * turns off parallel test runs.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static MenuScript.MenuState;

/// <summary>Jobs 1 to 4: main menu, tutorial, character and location pickers.</summary>
public class MenuTests
{
    [Fact]
    public void MainMenuStartsWithMusicAndEscapeQuitsOnlyThere()
    {
        string prefs = Launch.Prefs();
        Scene s = Launch.Start(prefs);
        Assert.Equal(Normal, s.Menu.state);
        Assert.True(s.Sound.MenuSource.isPlaying);
        Assert.Equal("Menu", s.Sound.MenuSource.clip.name);

        // Escape in the tutorial must not quit. Only after BackFromTutorial returns to the main
        // menu does Escape request a quit.
        Launch.Type(s, "click Help", "key Escape");
        Assert.False(SceneLoop.quitRequested);
        Launch.Type(s, "click BackFromTutorial", "key Escape");
        Assert.True(SceneLoop.quitRequested);
        // The quit writes FirstStartSlider into the prefs file.
        Assert.Contains("FirstStartSlider", File.ReadAllText(prefs));
    }

    [Fact]
    public void TutorialScoresItsPathOnceThenPlayGoesToThePicker()
    {
        string prefs = Launch.Prefs();
        Scene s = Launch.Start(prefs);
        // During the tutorial only the scripted hop is taken. The path starts with A, so W leaves
        // zSteps at 0 and only the left arrow shows.
        Launch.Type(s, "click Play", "key W 15");
        Assert.Equal(Tutorial, s.Menu.state);
        Assert.True(s.Menu.swL.activeSelf && !s.Menu.swU.activeSelf && !s.Menu.swR.activeSelf && !s.Menu.swD.activeSelf);
        Assert.Equal(0, s.Mover.zSteps);

        // After the first seven hops (A A W W D W W), the eighth is A again, so the left arrow is
        // the one shown.
        Launch.Type(s, Launch.TutorialPath[..7]);
        Assert.True(s.Menu.swL.activeSelf && !s.Menu.swU.activeSelf);
        Launch.Type(s, Launch.TutorialPath[7..]);
        // The full path is worth eight coins plus the chest.
        Assert.Equal(8 * s.Scores.TutorCoins + s.Scores.TutorChest, s.Scores.ScoresNow);
        Assert.Equal(Resoult, s.Menu.state);
        Launch.Type(s, "click Results");
        Assert.Equal(LocationSelect, s.Menu.state);
        // Finishing the tutorial stores FirstStart as 1.
        Assert.Equal(1, PlayerPrefs.GetInt("FirstStart"));

        Launch.Type(s, "click BackFromLocationSelect", "click Help");
        Assert.Equal(Tutorial, s.Menu.state);
        // Reopening the tutorial from Help brings back all eight coins.
        Assert.Equal(8, SceneLoop.Find("Coin(Clone)").Count(g => g.activeInHierarchy));

        // With FirstStart saved, Play on a relaunch skips the tutorial.
        s = Launch.Start(prefs);
        Launch.Type(s, "click Play");
        Assert.Equal(LocationSelect, s.Menu.state);
    }

    [Fact]
    public void TutorialCoinsScoreOnlyBeforeFirstStartAndUnder500()
    {
        // A saved best score of 500 stops tutorial coins from scoring even on a first start. The
        // collision is still printed.
        Scene s = Launch.Start(Launch.Prefs("Scores", 500));
        Launch.Type(s, "click Play", "key A 15");
        Assert.Contains("CoinCollided", Launch.Output);
        Assert.Equal(0, s.Scores.ScoresNow);

        // With FirstStart already 1, Help replays the tutorial, but its coins add nothing.
        s = Launch.Start(Launch.Prefs("FirstStart", 1));
        Launch.Type(s, "click Help", "key A 15");
        Assert.Contains("CoinCollided", Launch.Output);
        Assert.Equal(0, s.Scores.ScoresNow);
    }

    [Fact]
    public void CharacterPickerMovesBuysAndStopsAtItsEnds()
    {
        string prefs = Launch.Prefs();
        Scene s = Launch.Start(prefs);
        Launch.Type(s, "click Play");
        Launch.Type(s, Launch.TutorialPath);
        // The tutorial ends on location select. This goes back to the menu, opens the character
        // picker, steps forward to character 1 and clicks it, which opens the buy dialog.
        Launch.Type(s, "click Results", "click BackFromLocationSelect", "click PersIndication", "click ForwardSelecter", "click Person(Clone)");
        Assert.Equal(PlayerSelect, s.Menu.state);
        Assert.True(s.MainAnimator.GetBool("UnlockPers"));
        Launch.Type(s, "click CancelBuy");
        // Cancelling leaves character 1 unbought at its price of 100.
        Assert.Equal("100", Launch.Price(s.Menu.CarouselPool, 1));
        Launch.Type(s, "click Person(Clone)", "click AcceptBuy");
        Assert.Equal("Unlocked", Launch.Price(s.Menu.CarouselPool, 1));

        Launch.Type(s, "wait 15", "drag 900 960 300 960", "click Person(Clone)", "wait 15", "click ForwardSelecter");
        Assert.Equal(2, s.Pers.WhichPers);
        Assert.False(s.MainAnimator.GetBool("UnlockPers"));
        // Stepping backward past the first character stops at index 0.
        Launch.Type(s, "wait 15", "click BackwardSelecter", "wait 15", "drag 300 960 900 960", "wait 15", "click BackwardSelecter");
        Assert.Equal(0, PlayerPrefs.GetInt("WhichPers"));
        // Clicking a character that can be used picks it and moves on to location select.
        Launch.Type(s, "click Person(Clone)");
        Assert.Equal(LocationSelect, s.Menu.state);

        s = Launch.Start(prefs);
        // The purchase of character 1 is still there after a relaunch.
        Assert.Equal(1, s.Menu.Byed[1]);
        Launch.Type(s, "click PersIndication", "click BackFromSelectPlayer");
        Assert.Equal(Normal, s.Menu.state);
    }

    [Fact]
    public void LocationPickerBuysWithTheBestScoreAndStartsTheRun()
    {
        // A best score of 50 is too low for location 1, so no buy dialog opens.
        Scene s = Launch.Start(Launch.Prefs("FirstStart", 1, "Scores", 50));
        Launch.Type(s, "click Play", "click ForwardSelecterLocation", "click Loction(Clone)");
        Assert.False(s.MainAnimator.GetBool("BuyLoc"));

        // With 150 the dialog opens. Accepting it spends 100 and leaves 50.
        string prefs = Launch.Prefs("FirstStart", 1, "Scores", 150);
        s = Launch.Start(prefs);
        Launch.Type(s, "click Play", "click ForwardSelecterLocation", "click Loction(Clone)", "click CancelBuyLocation");
        Assert.Equal(0, s.Menu.Opened[1]);
        Launch.Type(s, "click Loction(Clone)", "click AcceptBuyLocation");
        Assert.Equal(50, PlayerPrefs.GetInt("Scores"));
        Assert.Equal("Unlocked", Launch.Price(s.Menu.CarouselLocation, 1));
        Launch.Type(s, "wait 15", "click ForwardSelecterLocation", "click BackFromLocationSelect");
        Assert.Equal(Normal, s.Menu.state);

        s = Launch.Start(prefs);
        // After the relaunch, the bought location 1 starts the run at once.
        Launch.Type(s, "click Play", "click Loction(Clone)");
        Assert.Equal(Game, s.Menu.state);
        Assert.Equal(1, s.Locations.LocationNow);
    }
}
