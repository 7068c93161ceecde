/*
 * Builds every object the game scripts read and sets their fields, all inside the constructor
 * between setting SceneLoop.loading and calling SceneLoop.Begin. The Build methods run in a fixed
 * order because later ones read what earlier ones made. BuildScores, BuildLocations and
 * BuildTutorial read Player or Mover; BuildMenu reads Tutorial, Pers and Locations; BuildSettings
 * reads Sound and the settings panel that BuildMenu stores. Objects kept for later are parked
 * under the inactive Templates root, and UI objects hang under Canvas. Each menu panel is
 * registered with a MainAnimator flag test, which ShowPanels applies on request.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part of the scene: it builds the objects the scripts of src/ expect (placeholder
/// sprites, clips and models) and wires their inspector fields and button clicks. No game rule is
/// written here.
/// </summary>
public class Scene
{
    /// <summary>
    /// Each string is one row of tiles, the first row farthest in z. Every character but ~ gets a
    /// ground tile. # is a wall, c a coin, K a chest, T a tree, ~ water, M a mob, O a moving
    /// obstacle, A the path-finding agent, P a patrol point, N a navmesh mover and n its target; S
    /// and . are plain ground.
    /// </summary>
    public static readonly string[][] Rows =
    {
        new[]
        {
            "..K..",
            ".c.c.",
            "..c..",
            ".#S..",
        },
        new[]
        {
            "N.n....#.",
            "..O.A...#",
            "...####..",
            "....P....",
            ".M.......",
            ".........",
            "...T.....",
            "..~S.....",
        },
    };
    /// <summary>Column of the start cell S in each location's rows: cell (0,0).</summary>
    static readonly int[] StartColumn = { 2, 3 };

    /// <summary>
    /// Handles to built objects; Program reads most of them for its status block.
    /// </summary>
    public MenuScript Menu;
    public GameObject Player, Tutorial, Camera;
    public PlayerMover Mover;
    public ScoresController Scores;
    public SuondManager Sound;
    public SetMusicValueOnStart Settings;
    public PersContainer Pers;
    public LocationSelecter Locations;
    public Animator MainAnimator;

    /// <summary>
    /// templates is the inactive root for parked objects and canvas the parent of every UI object.
    /// settings is the settings panel, set in BuildMenu and needed by BuildSettings.
    /// </summary>
    GameObject templates, canvas, settings;
    /// <summary>
    /// Maps each panel to the test on MainAnimator bools that decides whether it should be active.
    /// </summary>
    readonly Dictionary<GameObject, Func<bool>> panels = new Dictionary<GameObject, Func<bool>>();

    /// <summary>A panel the scene's animations show while its MainAnimator flag says so.</summary>
    GameObject Panel(string name, Func<bool> shown)
    {
        GameObject panel = Ui(name, 0, 0);
        panels[panel] = shown;
        return panel;
    }

    /// <summary>Shows and hides the panels as the animations would (the Animator stand-in plays none).</summary>
    public void ShowPanels()
    {
        foreach (var panel in panels)
        {
            // Panels keep whatever state the last call gave them until ShowPanels runs again,
            // which Program does before each click.
            panel.Key.SetActive(panel.Value());
        }
    }

    static GameObject Obj(string name, GameObject parent, Vector3 position, params Type[] types)
    {
        var g = new GameObject(name, types);
        g.transform.position = position;
        if (parent != null)
        {
            g.transform.parent = parent.transform;
        }
        return g;
    }

    static BoxCollider Box(GameObject g, Vector3 center, Vector3 size, bool trigger, string tag)
    {
        var box = g.AddComponent<BoxCollider>();
        box.center = center;
        box.size = size;
        box.isTrigger = trigger;
        g.tag = tag;
        return box;
    }

    GameObject Ui(string name, float x, float y, params Type[] types)
    {
        // RectTransform always comes first in the component list, ahead of the extra types, and
        // every UI object starts as a child of canvas at (x, y).
        var all = new List<Type> { typeof(RectTransform) };
        all.AddRange(types);
        return Obj(name, canvas, new Vector3(x, y, 0), all.ToArray());
    }

    GameObject Button(string name, Action onClick, GameObject parent = null)
    {
        // Created on the canvas at the origin and moved under parent when one is given; the click
        // action is the only listener added.
        GameObject g = Ui(name, 0, 0, typeof(Image), typeof(Button));
        if (parent != null)
        {
            g.transform.parent = parent.transform;
        }
        g.GetComponent<Button>().onClick.AddListener(onClick);
        return g;
    }

    static Sprite Sprite(string name) => new Sprite { name = name };

    /// <summary>
    /// One mono clip of seconds * 44100 samples at 44100 Hz, wrapped in a one-entry list;
    /// Clip("Lose", 2) holds 88200 samples.
    /// </summary>
    static List<AudioClip> Clip(string name, int seconds) =>
        new List<AudioClip> { AudioClip.Create(name, seconds * 44100, 1, 44100, false) };

    public Scene()
    {
        // SceneLoop.loading is set before the first object is made; SceneLoop.Begin is called only
        // after all wiring is done.
        SceneLoop.loading = true;
        templates = Obj("Templates", null, Vector3.zero);
        // Deactivated straight away, so the locations, characters, popups and water particles
        // parked under it start under an inactive root.
        templates.SetActive(false);
        canvas = Obj("Canvas", null, Vector3.zero, typeof(RectTransform));

        Camera = Obj("Main Camera", null, new Vector3(0, 10, 0), typeof(Camera), typeof(MySmoothFollow), typeof(MouseHitTarget), typeof(KeyboardController));
        Camera.tag = "MainCamera";
        // Pitched 90 degrees about x so the camera looks straight down from y = 10;
        // orthographicSize 10 sets half the height of its view.
        Camera.transform.rotation = Quaternion.Euler(90, 0, 0);
        Camera.GetComponent<Camera>().orthographicSize = 10;

        // Its y of 0.35 is the height at which BuildLocation places pickups, mobs and patrol
        // points, and its trigger box matches their 0.5 x 0.3 x 0.5 size.
        Player = Obj("Player", null, new Vector3(0, 0.35f, 0), typeof(PlayerMover), typeof(TriggerController), typeof(TargetingForMobs), typeof(Animator), typeof(AnimationEvents));
        Box(Player, Vector3.zero, new Vector3(0.5f, 0.3f, 0.5f), true, "Player");
        // The player starts inactive, so Status prints player inactive until a script activates
        // it.
        Player.SetActive(false);
        Mover = Player.GetComponent<PlayerMover>();
        Mover.MoveSpeed = 0.2f;
        Mover.TimeBetweenSteps = 0.3f;
        Mover.jumpHeight = 0.3f;
        Mover.jumpHeightIntoWall = 0.2f;
        Player.GetComponent<AnimationEvents>().PlayerAnimator = Player.GetComponent<Animator>();

        // SwipeRotationTest measures a drag in the axes of its own object, so it gets an unturned one.
        var swipe = Obj("Swipe", null, Vector3.zero, typeof(SwipeRotationTest)).GetComponent<SwipeRotationTest>();
        swipe.cam = Camera.GetComponent<Camera>();
        swipe.Sensivity = 0.5f;
        swipe.StepLenght = 1;
        swipe.PlrMover = Mover;
        Mover.swRotTest = swipe;
        Camera.GetComponent<KeyboardController>().PlMover = Mover;
        Camera.GetComponent<KeyboardController>().StepLenght = 1;
        Camera.GetComponent<MySmoothFollow>().Target = Player;

        MainAnimator = Obj("MainAnimator", canvas, Vector3.zero, typeof(Animator)).GetComponent<Animator>();
        BuildSound();
        BuildScores();
        BuildPers();
        BuildLocations();
        BuildTutorial();
        BuildMenu();
        BuildSettings();

        // Particle objects are made only after BuildTutorial and BuildScores, because
        // TriggerController also receives Tutorial and Scores here. Coin, chest and tree particles
        // ride on the player at its position; the water one is parked under Templates.
        var trigger = Player.GetComponent<TriggerController>();
        trigger.CoinsPart = Obj("CoinsPart", Player, Player.transform.position, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        trigger.ChestPart = Obj("ChestPart", Player, Player.transform.position, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        trigger.TreePart = Obj("TreePart", Player, Player.transform.position, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        trigger.WaterPart = Obj("WaterPart", templates, Vector3.zero, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        trigger.MainAnim = MainAnimator;
        trigger.ScContr = Scores;
        trigger.Tutor = Tutorial;
        trigger.swRotTest = swipe;
        trigger.Player = Player;
        SceneLoop.Begin();
    }

    void BuildSound()
    {
        var g = Obj("SuondManager", null, Vector3.zero, typeof(SuondManager));
        Sound = g.GetComponent<SuondManager>();
        // Every source is a separate AudioSource on the same object, one per sound role.
        AudioSource Source() => g.AddComponent<AudioSource>();
        Sound.WalkSource = Source();
        Sound.CoinSource = Source();
        Sound.MobWalkSource = Source();
        Sound.TreeSource = Source();
        Sound.ChestSource = Source();
        Sound.WaterSource = Source();
        Sound.DownSource = Source();
        Sound.BuyPersSource = Source();
        Sound.BuyLocSource = Source();
        Sound.MenuSource = Source();
        Sound.LoseSource = Source();
        Sound.WinSource = Source();
        Sound.MasterMixer = new AudioMixer { name = "MasterMixer" };
        Sound.Move = Clip("Move", 1);
        Sound.Coin = Clip("Coin", 1);
        Sound.Water = Clip("Water", 1);
        Sound.Chest = Clip("Chest", 1);
        Sound.Tree = Clip("Tree", 1);
        Sound.MobMove = Clip("MobMove", 1);
        Sound.Down = Clip("Down", 1);
        Sound.BuyPers = Clip("BuyPers", 1);
        Sound.BuyLoc = Clip("BuyLoc", 1);
        Sound.Lose = Clip("Lose", 2);
        Sound.Win = Clip("Win", 2);
        // Menu and Game music are 60-second clips; Lose and Win run 2 seconds, the rest 1.
        Sound.Menu = Clip("Menu", 60);
        Sound.Game = Clip("Game", 60);
    }

    /// <summary>
    /// Score popups are parked under Templates with a TextMesh, Renderer and MoveScore.
    /// </summary>
    GameObject Popup(string name) => Obj(name, templates, Vector3.zero, typeof(TextMesh), typeof(Renderer), typeof(MoveScore));

    void BuildScores()
    {
        Scores = Obj("ScoresController", null, Vector3.zero, typeof(ScoresController)).GetComponent<ScoresController>();
        Scores.Scores = Ui("Scores", 540, 1800, typeof(Text)).GetComponent<Text>();
        Scores.Resuolt = Ui("Resuolt", 540, 1000, typeof(Text)).GetComponent<Text>();
        Scores.Max = Ui("Max", 540, 900, typeof(Text)).GetComponent<Text>();
        Scores.Player = Player.transform;
        Scores.CoinInd = Popup("CoinPopup");
        Scores.ChestInd = Popup("ChestPopup");
    }

    void BuildPers()
    {
        Pers = Obj("PersContainer", null, Vector3.zero, typeof(PersContainer)).GetComponent<PersContainer>();
        Pers.Player = Player;
        Pers.offset = new Vector3(0, -0.35f, 0);
        // Three characters and three icons, index-aligned with the three-entry Byed and
        // PricePerses lists set in BuildMenu.
        for (int i = 0; i < 3; i++)
        {
            Pers.PersPool.Add(Obj("Pers" + i, templates, Vector3.zero, typeof(Renderer)));
            Pers.IconsForSelecter.Add(Sprite("PersIcon" + i));
        }
    }

    void BuildLocations()
    {
        Locations = Obj("LocationSelecter", null, Vector3.zero, typeof(LocationSelecter)).GetComponent<LocationSelecter>();
        // One location and one icon per entry of Rows, index-aligned with the two-entry Opened and
        // PriceLocations lists in BuildMenu.
        for (int i = 0; i < Rows.Length; i++)
        {
            Locations.LocationPool.Add(BuildLocation(i));
            Locations.IconsForLocation.Add(Sprite("LocationIcon" + i));
        }
    }

    static void Ground(GameObject parent, float x, float z)
    {
        GameObject g = Obj("Ground", parent, new Vector3(x, 0, z));
        Box(g, Vector3.zero, new Vector3(1, 0.1f, 1), false, "Untagged");
        // Ground tiles go on layer 8 as solid, untagged 1 x 0.1 x 1 boxes centred on y = 0.
        g.layer = 8;
    }

    /// <summary>Turns a location's rows into tiles 1 unit apart; the last row is z = 0.</summary>
    GameObject BuildLocation(int index)
    {
        GameObject root = Obj("Location" + index, templates, Vector3.zero);
        string[] rows = Rows[index];
        // marks keeps the last object made for each character, so only the single A, N and n of a
        // set are looked up from it.
        var marks = new Dictionary<char, GameObject>();
        var patrol = new List<Transform>();
        var small = new Vector3(0.5f, 0.3f, 0.5f);
        for (int r = 0; r < rows.Length; r++)
        {
            for (int c = 0; c < rows[r].Length; c++)
            {
                char ch = rows[r][c];
                // x counts from the S column and z from the last row. In the second set, A at row
                // 1, column 4 lands at x = 4 - 3 = 1, z = 8 - 1 - 1 = 6.
                float x = c - StartColumn[index], z = rows.Length - 1 - r;
                var at = new Vector3(x, 0.35f, z);
                // Water is the only tile with no ground under it.
                if (ch != '~')
                {
                    Ground(root, x, z);
                }
                GameObject g = null;
                switch (ch)
                {
                    case '#':
                        // Walls stand 0.5 high, centred at y = 0.25, and are tagged Wall, which
                        // AgentComponent's raycast treats as blocked.
                        Box(g = Obj("Wall", root, new Vector3(x, 0.25f, z)), Vector3.zero, new Vector3(1, 0.5f, 1), false, "Wall");
                        break;
                    case 'c':
                        Box(g = Obj("Coin", root, at), Vector3.zero, small, true, "Coin");
                        break;
                    case 'K':
                        Box(g = Obj("Chest", root, at), Vector3.zero, small, true, "Chest");
                        break;
                    case 'T':
                        Box(g = Obj("Tree", root, at), Vector3.zero, new Vector3(0.6f, 0.3f, 0.6f), true, "Tree");
                        break;
                    case '~':
                        Box(g = Obj("Water", root, new Vector3(x, 0.1f, z)), Vector3.zero, new Vector3(0.8f, 0.8f, 0.8f), true, "Water");
                        break;
                    case 'M':
                        Box(g = Obj("Mob", root, at, typeof(MobMover)), Vector3.zero, small, true, "Mob");
                        var mob = g.GetComponent<MobMover>();
                        mob.target = Player.transform;
                        mob.MoveSpeed = 0.3f;
                        mob.TimeBetweenSteps = 1;
                        mob.jumpHeight = 0.3f;
                        mob.Sens = 0.5f;
                        break;
                    case 'O':
                        // It is tagged Wall too, so it counts as a blocked tile if it stands there
                        // when AgentComponent builds the map; its displacement is -2 in x.
                        Box(g = Obj("Obstacle", root, new Vector3(x, 0.25f, z), typeof(DynamicObjectMovement)), Vector3.zero, new Vector3(0.8f, 0.5f, 0.8f), false, "Wall");
                        g.GetComponent<DynamicObjectMovement>().displacement = new Vector3(-2, 0, 0);
                        break;
                    case 'A':
                        g = Obj("Agent", root, at, typeof(AgentComponent), typeof(Patrol), typeof(Animation), typeof(AnimationControl));
                        var agent = g.GetComponent<AgentComponent>();
                        agent.area = new Area(6, 8, 1, 0.35f);
                        agent.agent.selected = true;
                        // The agent's own start is its first patrol point.
                        patrol.Insert(0, Obj("PatrolPoint", root, at).transform);
                        break;
                    case 'P':
                        // Patrol points are appended in scan order: top row first, then left to
                        // right within a row.
                        patrol.Add((g = Obj("PatrolPoint", root, at)).transform);
                        break;
                    case 'N':
                        g = Obj("NavMover", root, at, typeof(NavMeshAgent), typeof(MoveMob));
                        g.GetComponent<NavMeshAgent>().speed = 2;
                        g.GetComponent<MoveMob>().na = g.GetComponent<NavMeshAgent>();
                        break;
                    case 'n':
                        g = Obj("NavTarget", root, at);
                        break;
                }
                if (g != null)
                {
                    marks[ch] = g;
                }
            }
        }
        // A set holding an A must also hold N and n, as their marks are read without a check. In
        // the second set the agent patrols between its start at (1, 6) and P at (1, 4).
        if (marks.ContainsKey('A'))
        {
            marks['A'].GetComponent<Patrol>().points = patrol.ToArray();
            marks['N'].GetComponent<MoveMob>().tg = marks['n'].transform;
        }
        return root;
    }

    void BuildTutorial()
    {
        Tutorial = Obj("Tutorial", null, Vector3.zero, typeof(TutorSet));
        Tutorial.SetActive(false);
        var set = Tutorial.GetComponent<TutorSet>();
        set.PlMov = Mover;
        set.MainAnim = MainAnimator;
        // The scripted path of SwipeTutorialController: left, left, up, up, right, up, up, left, up.
        int[,] path = { { 0, 0 }, { -1, 0 }, { -2, 0 }, { -2, 1 }, { -2, 2 }, { -1, 2 }, { -1, 3 }, { -1, 4 }, { -2, 4 }, { -2, 5 } };
        var coins = new List<GameObject>();
        // Cell 0 gets ground only; cells 1 to 8 get coins and cell 9 the chest, so coins holds
        // nine pickups with the chest last.
        for (int i = 0; i < path.GetLength(0); i++)
        {
            Ground(Tutorial, path[i, 0], path[i, 1]);
            if (i == 0)
            {
                continue;
            }
            GameObject pickup = Obj(i < 9 ? "Coin" : "Chest", Tutorial, new Vector3(path[i, 0], 0.35f, path[i, 1]));
            // Each pickup's tag is its name, Coin or Chest, and it starts inactive.
            Box(pickup, Vector3.zero, new Vector3(0.5f, 0.3f, 0.5f), true, pickup.name);
            pickup.SetActive(false);
            coins.Add(pickup);
        }
        set.Coin = coins[0];
        set.Coin1 = coins[1];
        set.Coin2 = coins[2];
        set.Coin3 = coins[3];
        set.Coin4 = coins[4];
        set.Coin5 = coins[5];
        set.Coin6 = coins[6];
        set.Coin7 = coins[7];
        set.Chest = coins[8];
    }

    void BuildMenu()
    {
        Menu = Obj("MenuScript", null, Vector3.zero, typeof(MenuScript)).GetComponent<MenuScript>();
        MenuScript m = Menu;
        m.MainAnimator = MainAnimator;
        m.ScContr = Scores;
        m.Player = Player;
        m.Tutorial = Tutorial;
        m.PersCont = Pers;
        m.LocSelecter = Locations;
        m.BacgroundMenu = Ui("Background", 540, 960, typeof(Image), typeof(ScaleMe)).GetComponent<Image>();
        m.BacgroundMenu.GetComponent<ScaleMe>().ScaleMeAll = 1;
        m.MainWindowPersIcon = Ui("MainWindowPersIcon", 100, 1800, typeof(Image)).GetComponent<Image>();
        m.PersIcon = Ui("PersIcon", 100, 1700, typeof(Image)).GetComponent<Image>();
        m.LocationIcon = Ui("LocationIcon", 100, 1600, typeof(Image)).GetComponent<Image>();

        // Every panel test reads a MainAnimator bool; the main menu is the one shown while its
        // flag, MScUp, is false.
        bool On(string flag) => MainAnimator.GetBool(flag);
        GameObject main = Panel("MainMenuPanel", () => !On("MScUp")), pers = Panel("PersPanel", () => On("PSUp"));
        GameObject locations = Panel("LocationPanel", () => On("LSUp")), pause = Panel("PausePanel", () => On("pBack"));
        m.playButton = Button("Play", m.OnPlayButton, main);
        m.settingButton = Button("Settings", m.SettingsButtonClick, main);
        m.helpButton = Button("Help", m.OnHelpButtonClick, main);
        // This button sets the menu state directly instead of calling a MenuScript handler.
        m.PersIndication = Button("PersIndication", () => m.state = MenuScript.MenuState.PlayerSelect, main);
        m.forwardSelecter = Button("ForwardSelecter", m.OnRightSelecterMove, pers);
        m.bacKwardSelecter = Button("BackwardSelecter", m.OnLeftSelecterMove, pers);
        Button("BackFromSelectPlayer", m.OnBackFromSelectPlayerButton, pers);
        m.forwardSelecterLocation = Button("ForwardSelecterLocation", m.OnRightSelecterMove, locations);
        m.bacKwardSelecterLocation = Button("BackwardSelecterLocation", m.OnLeftSelecterMove, locations);
        Button("BackFromLocationSelect", m.OnBackFromLocationSelectButton, locations);
        m.BuyPannel = Panel("BuyPannel", () => On("UnlockPers"));
        Button("AcceptBuy", m.OnAcceptBuyButton, m.BuyPannel);
        Button("CancelBuy", m.OnCancelAcceptBuyButton, m.BuyPannel);
        GameObject buyLocation = Panel("BuyLocationPanel", () => On("BuyLoc"));
        Button("AcceptBuyLocation", m.OnAcceptBuyLocation, buyLocation);
        Button("CancelBuyLocation", m.OnCancelAcceptBuyLocation, buyLocation);
        Button("BackFromTutorial", m.OnBackFromTutorial, Panel("TutorialPanel", () => On("BFTUT")));
        Button("Pause", m.OnPauseButton, Panel("GamePanel", () => On("PBG")));
        Button("Resume", m.OnPBackButton, pause);
        Button("BackFromPause", m.OnBackFromPause, pause);
        Button("Results", m.OnResoultButtonClick, Panel("ResultsPanel", () => On("RUp")));
        Button("BackFromLose", m.OnBackFromLose, Panel("LosePanel", () => On("LoseAct")));
        // This panel is also stored in settings, which BuildSettings uses as the parent of the
        // sliders and icon buttons.
        Button("BackFromSettings", m.OnBackFromSsettings, settings = Panel("SettingsPanel", () => On("SS")));

        // Indexed like PersPool (three entries) and LocationPool (two entries); entry 0 of Byed
        // and Opened is 1 and costs 0.
        m.Byed = new List<int> { 1, 0, 0 };
        m.PricePerses = new List<int> { 0, 100, 300 };
        m.Opened = new List<int> { 1, 0 };
        m.PriceLocations = new List<int> { 0, 100 };
        m.DistForLocationCarusel = 540;
        m.Person = Template("Person", pers, m.OnPersButton);
        m.Loction = Template("Loction", locations, m.OnLocationButton);

        // Only the left hint gets DisIffNotFirst, pointed at itself. All four hints start
        // inactive, and TutorSet also receives the left one.
        m.swL = Ui("SwipeLeft", 300, 960, typeof(DisIffNotFirst));
        m.swL.GetComponent<DisIffNotFirst>().swipeLeft = m.swL;
        m.swR = Ui("SwipeRight", 780, 960);
        m.swU = Ui("SwipeUp", 540, 1200);
        m.swD = Ui("SwipeDown", 540, 700);
        foreach (GameObject hint in new[] { m.swL, m.swR, m.swU, m.swD })
        {
            hint.SetActive(false);
        }
        Tutorial.GetComponent<TutorSet>().swL = m.swL;

        m.SwipeCarouselContr = Obj("SwipeCarousel", null, Vector3.zero, typeof(SwipeCarousel));
        // One SwipeCarousel object serves as both carousel controller fields.
        m.PlayerSelectCarouselController = m.SwipeCarouselContr;
        var carousel = m.SwipeCarouselContr.GetComponent<SwipeCarousel>();
        carousel.Sensivity = 100;
        carousel.StepLenght = 1;
        carousel.MenuScr = m;
        carousel.TuochModule = Ui("TouchModule", 540, 960);

        m.SwipeTutorContr = Obj("SwipeTutorialController", null, Vector3.zero, typeof(SwipeTutorialController));
        // The swipe tutorial controller starts inactive and shares the four hints and the player
        // mover.
        m.SwipeTutorContr.SetActive(false);
        var tutor = m.SwipeTutorContr.GetComponent<SwipeTutorialController>();
        tutor.SwL = m.swL;
        tutor.SwR = m.swR;
        tutor.SwU = m.swU;
        tutor.SwD = m.swD;
        tutor.PlMover = Mover;
    }

    /// <summary>A carousel entry: inactive itself, with an Image, a Button and a child "Price" Text.</summary>
    GameObject Template(string name, GameObject panel, Action onClick)
    {
        // Placed at 540, 960 with its Image hidden; Program's Label finds the Price child by that
        // name to print the entry's text.
        GameObject g = Button(name, onClick, panel);
        g.transform.position = new Vector3(540, 960, 0);
        g.GetComponent<Image>().enabled = false;
        Ui("Price", 540, 800, typeof(Text)).transform.parent = g.transform;
        g.SetActive(false);
        return g;
    }

    void BuildSettings()
    {
        var g = Obj("Settings", null, Vector3.zero, typeof(SetMusicValueOnStart), typeof(SliderFirstStart));
        Settings = g.GetComponent<SetMusicValueOnStart>();
        Slider SliderNamed(string name, Action<float> onChange)
        {
            var s = Ui(name, 540, 960, typeof(Slider)).GetComponent<Slider>();
            // Both sliders go under the settings panel and span -80 to 20; each value change goes
            // straight to the SuondManager volume method.
            s.transform.parent = settings.transform;
            s.minValue = -80;
            s.maxValue = 20;
            s.onValueChanged.AddListener(onChange);
            return s;
        }
        Settings.MusicSlider = SliderNamed("MusicSlider", Sound.VolMusic);
        Settings.SoundSlider = SliderNamed("SoundSlider", Sound.VolSounds);
        Settings.MusicEnabled = Button("MusicEnabled", Settings.OnMusicEnButtonClick, settings);
        Settings.MusicDisabled = Button("MusicDisabled", Settings.OnMusicDisButtonClick, settings);
        Settings.SoundEnabled = Button("SoundEnabled", Settings.OnSoundEnButtonClick, settings);
        Settings.SoundDisabled = Button("SoundDisabled", Settings.OnSoundDisButtonClick, settings);
        // SliderFirstStart and SuondManager are given the same sliders and settings component the
        // settings panel uses.
        g.GetComponent<SliderFirstStart>().slider = Settings.MusicSlider;
        g.GetComponent<SliderFirstStart>().slider2 = Settings.SoundSlider;
        Sound.SetMusicValueOnStar = Settings;
    }
}
