/*
 * Checks location 1's moving parts and the small helper scripts through transforms found by name
 * under the location. These cover the mob's hops, the NavMover, a shuttling obstacle, the A*
 * agent's patrol path and click redirection, coin popups, ScaleMe, AnimationEvents, and the
 * testPrefs and ClearPrefs commands.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Jobs 10 to 12: enemies, path-finding agents and the small parts.</summary>
public class WorldTests
{
    static Scene Run(int location)
    {
        Scene s = Launch.Start(Launch.Prefs("FirstStart", 1, "Loc1", 1, "WhichLoc", location));
        Launch.Type(s, "click Play", "click Loction(Clone)");
        return s;
    }

    /// <summary>
    /// Looks up a child of the current location by name.
    /// </summary>
    static Transform Part(Scene s, string name) => s.Locations.Location.transform.Find(name);

    [Fact]
    public void MobHopsZFirstOncePerStepNavMoverArrivesObstacleShuttles()
    {
        Scene s = Run(1);
        // The mob moves along z first, one tile per step. It is at z 2 after 40 frames and at z 1
        // after 50 more, with one MobMove clip per hop.
        Launch.Type(s, "wait 40");
        Assert.Equal(new Vector3(-2, 0.35f, 2), Part(s, "Mob").position);
        Launch.Type(s, "wait 50");
        Assert.Equal(new Vector3(-2, 0.35f, 1), Part(s, "Mob").position);
        Assert.Equal(2, Launch.Played("MobMove"));
        Assert.Equal(new Vector3(-1, 0.35f, 7), Part(s, "NavMover").position);
        Assert.Equal(-2.78f, Part(s, "Obstacle").position.x, 1);
        // After the obstacle is turned 90 degrees about y, it goes on moving, and 60 frames later
        // x is near -2.02.
        Part(s, "Obstacle").rotation = Quaternion.Euler(0, 90, 0);
        Launch.Type(s, "wait 60");
        Assert.Equal(-2.02f, Part(s, "Obstacle").position.x, 1);

        // Leaving a run through the pause menu puts the player back at the start point.
        Launch.Type(s, "key D 15", "click Pause", "click BackFromPause");
        Assert.Equal(new Vector3(0, 0.35f, 0), s.Player.transform.position);
    }

    [Fact]
    public void PatrolWalksAroundWallsAndClicksRedirectSelectedAgents()
    {
        Scene s = Run(1);
        Agent agent = Part(s, "Agent").GetComponent<AgentComponent>().agent;
        // The patrol path goes around walls in 8 points through (4, 0.35, 5) and ends at (1, 0.35,
        // 4).
        Assert.Equal(8, agent.path.Count);
        Assert.Contains(new Vector3(4, 0.35f, 5), agent.path);
        Assert.Equal(new Vector3(1, 0.35f, 4), agent.path.Last());
        Assert.Equal("forward", Part(s, "Agent").GetComponent<Animation>().playing);

        // A drag that does not move acts as a click. It redirects the selected agent to (4, 0.35,
        // 4) in 5 points.
        Launch.Type(s, "drag 924 1344 924 1344");
        Assert.Equal(5, agent.path.Count);
        Assert.Equal(new Vector3(4, 0.35f, 4), agent.path.Last());
        // Patrol is turned off so that no new target replaces the click's. After 150 frames the
        // agent stands on it, playing awake.
        Part(s, "Agent").GetComponent<Patrol>().enabled = false;
        Launch.Type(s, "wait 150");
        Assert.Equal(new Vector3(4, 0.35f, 4), Part(s, "Agent").position);
        Assert.Equal("awake", Part(s, "Agent").GetComponent<Animation>().playing);
    }

    [Fact]
    public void AStarFindsNoWayIntoAWalledInTileAndResetMapClearsTheSearch()
    {
        Scene s = Run(1);
        Agent agent = Part(s, "Agent").GetComponent<AgentComponent>().agent;
        // (5, 0, 7) is walled in, so the search gives an empty path. The nodes it visited keep
        // their state and parents until ResetMap.
        agent.GoTo(new Vector3(5, 0, 7));
        Assert.Empty(agent.path);
        Assert.Contains(agent.area.map.Cast<Node>(), n => n.state != State.Clear && n.parent != null);
        agent.area.ResetMap();
        Assert.All(agent.area.map.Cast<Node>(), n => Assert.True(n.state == State.Clear && n.parent == null));
        // After the reset, the patrol's target again gives the 8-point path.
        agent.GoTo(new Vector3(1, 0, 4));
        Assert.Equal(8, agent.path.Count);
    }

    [Fact]
    public void PopupsRiseAndGoScaleMeScalesAndAnimationEventsClear()
    {
        Scene s = Run(0);
        // The forward hop collects a coin, which spawns one CoinPopup. It rises within 10 frames
        // and is gone 40 frames later.
        Launch.Type(s, "key W 15");
        Transform popup = SceneLoop.Find("CoinPopup(Clone)").Single().transform;
        float y = popup.position.y;
        Launch.Type(s, "wait 10");
        Assert.True(popup.position.y > y);
        Launch.Type(s, "wait 40");
        Assert.Empty(SceneLoop.Find("CoinPopup(Clone)"));

        // ScaleMeAll of 2 becomes a uniform local scale by the next frame.
        s.Menu.BacgroundMenu.GetComponent<ScaleMe>().ScaleMeAll = 2;
        Launch.Type(s, "wait 1");
        Assert.Equal(new Vector3(2, 2, 2), s.Menu.BacgroundMenu.transform.localScale);

        Animator animator = s.Player.GetComponent<Animator>();
        animator.SetBool("MoveLeft", true);
        s.Player.GetComponent<AnimationEvents>().ResetAllTriggers();
        Assert.False(animator.GetBool("MoveLeft"));
    }

    [Fact]
    public void TestPrefsStoresAFloatAndClearPrefsMakesAFirstLaunch()
    {
        string prefs = Launch.Prefs("FirstStart", 1);
        Scene s = Launch.Start(prefs);
        Launch.Type(s, "add testPrefs");
        // A first testPrefs prints 0. After the relaunch it prints 123.45, so the value was stored
        // and saved.
        Assert.Contains("\n0\n", Launch.Output);
        s = Launch.Start(prefs);
        Launch.Type(s, "add testPrefs", "add ClearPrefs");
        Assert.Contains("\n123.45\n", Launch.Output);
        s = Launch.Start(prefs);
        // ClearPrefs removed FirstStart, so Play goes to the tutorial again.
        Launch.Type(s, "click Play");
        Assert.Equal(MenuScript.MenuState.Tutorial, s.Menu.state);
    }
}
