/*
 * Runs the game's menu flow as a state machine. Assigning `state` resets the time scale and calls
 * a Show method that sets Animator bools, toggles UI objects and prepares the player. Start does
 * three things: it reads unlock flags from PlayerPrefs into Byed and Opened, clones the Person and
 * Loction templates into two horizontal icon carousels, and starts menu music. The left and right
 * selector methods shift every carousel item one spacing step with DOTween and restyle the centred
 * item, with a cooldown between steps. Button handlers run purchase dialogs, pause and game start,
 * and write choices and unlocks back to PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MenuScript : MonoBehaviour
{
    /// <summary>
    /// Each value is handled by the `state` setter. Settings only stores the value and shows
    /// nothing.
    /// </summary>
    public enum MenuState { Normal, Settings, PlayerSelect, LocationSelect, Tutorial, Game, Pause, UnPause, Resoult }
    /// <summary>
    /// Backing field for `state`. It starts at the enum default, Normal, without ShowNormal having
    /// run, because Start never assigns `state`.
    /// </summary>
    MenuState st;
    /// <summary>
    /// Set in Awake. Unity runs every Awake before any Start, so other scripts can reach this in
    /// their Start. If several MenuScript objects exist, the last one to wake wins.
    /// </summary>
    static public MenuScript Instance { get; private set; }

    /// <summary>
    /// Of these, forwardSelecter is switched back on after the character purchase dialog closes.
    /// </summary>
    public GameObject forwardSelecter, bacKwardSelecter, forwardSelecterLocation, bacKwardSelecterLocation;

    public GameObject playButton, settingButton, helpButton, PersIndication, BuyPannel;

    public Image BacgroundMenu;

    /// <summary>
    /// The setter first forces Time.timeScale to 1, so every transition unpauses. It then
    /// dispatches on the new value. Assigning the current value again reruns its Show method.
    /// </summary>
    public MenuState state
    {
        get
        {
            return st;
        }
        set
        {
            // Set before the switch so that ShowPause can set the scale back to 0 afterwards,
            // while every other state runs at normal speed.
            Time.timeScale = 1f;
            st = value;
            switch (st)
            {
                case MenuState.Normal:
                    ShowNormal();
                    break;

                case MenuState.Settings:

                    break;

                case MenuState.PlayerSelect:
                    ShowSelectPers();
                    break;

                case MenuState.LocationSelect:
                    ShowSelectLocation();
                    break;

                case MenuState.Tutorial:
                    ShowTutor();
                    break;

                case MenuState.Game:
                    ShowGame();
                    break;

                case MenuState.Pause:
                    ShowPause();
                    break;

                case MenuState.UnPause:
                    UnPause();
                    break;

                case MenuState.Resoult:
                    ShowResoult();
                    break;
            }
        }
    }

    public GameObject SwipeCarouselContr, SwipeTutorContr;

    public Animator MainAnimator;

    public ScoresController ScContr;

    public GameObject PlayerSelectCarouselController;

    /// <summary>
    /// Set true in Start. ShowSelectPers, ShowSelectLocation and ShowGame read it to decide whether
    /// to change MScUp or PSUp.
    /// </summary>
    public bool canClick;
    /// <summary>
    /// Read-only alias of `state`.
    /// </summary>
    public MenuState State { get { return state; } }

    public GameObject Tutorial, Player;

    public PersContainer PersCont;
    public LocationSelecter LocSelecter;

    /// <summary>
    /// Character carousel clones. Index i lines up with PersIcons[i], Byed[i] and PricePerses[i],
    /// and the centred item is CarouselPool[PersCont.WhichPers].
    /// </summary>
    public List<GameObject> CarouselPool = new List<GameObject>();
    public List<Sprite> PersIcons = new List<Sprite>();
    /// <summary>
    /// Character unlock flags, where 1 means unlocked. Nonzero values set in the inspector are
    /// kept. Zeros are replaced in Start from the PlayerPrefs key "Pers" plus the index.
    /// </summary>
    public List<int> Byed = new List<int>();
    public List<int> PricePerses = new List<int>();

    public Image MainWindowPersIcon, PersIcon, LocationIcon;

    /// <summary>
    /// Location unlock flags, in the same form as Byed, loaded from the keys "Loc" plus the index.
    /// They must be at least as long as CarouselLocation, or the styling loops throw.
    /// </summary>
    public List<int> Opened = new List<int>();
    public List<int> PriceLocations = new List<int>();

    public GameObject Person;
    public GameObject Loction;


    public List<GameObject> CarouselLocation = new List<GameObject>();

    public List<Sprite> LocationIcons = new List<Sprite>();

    bool FirstAfterStart;

    /// <summary>
    /// Duration of the carousel move and scale tweens, and also the cooldown between two selector
    /// steps.
    /// </summary>
    public float TimeForStep = 0.2f;

    public GameObject swL, swR, swU, swD;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Unity calls this with true when the app goes to the background. It opens the pause overlay
    /// only during Game and only while LoseAct is not set.
    /// </summary>
    private void OnApplicationPause(bool value)
    {
        if (state == MenuState.Game && !MainAnimator.GetBool("LoseAct") && value)
        {
            OnPauseButton();
        }
    }

    /// <summary>
    /// Losing focus (false) opens the pause overlay under the same Game and LoseAct conditions as
    /// the background pause above.
    /// </summary>
    private void OnApplicationFocus(bool value)
    {
        if (state == MenuState.Game && !MainAnimator.GetBool("LoseAct") && !value)
        {
            OnPauseButton();
        }
    }

    /// <summary>
    /// The character spacing is overwritten in Start with half the screen width. The location
    /// spacing is not set in this class, so it keeps its inspector value.
    /// </summary>
    public float DistForPersCarusel, DistForLocationCarusel;

    /// <summary>
    /// Position the player is reset to whenever a game or tutorial starts.
    /// </summary>
    Vector3 startposition;


    /// <summary>
    /// loadedPers, loadedLocations, builtPersIcons and builtLocationIcons serve as the loop indices
    /// of the loading and building loops in Start.
    /// </summary>
    int builtPersIcons, builtLocationIcons, loadedLocations, loadedPers, viewedPers, viewedLoc, cp;


    void Start()
    {
        // Keeps the device screen from dimming while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        startposition = new Vector3(0, 0.35f, 0);
        // For example, on a 1080-pixel-wide screen the character icons are laid out 540 units
        // apart.
        DistForPersCarusel = Screen.width * 0.5f;

        canClick = true;
        // Replaces any inspector list with PersCont's icons, so CarouselPool ends up with exactly
        // one clone per icon there.
        PersIcons = PersCont.IconsForSelecter;

        LocationIcons = LocSelecter.IconsForLocation;

        // PlayerPrefs.GetInt returns 0 when "WhichPers" was never saved, so a first launch shows
        // icon 0. A saved index beyond the list throws.
        MainWindowPersIcon.sprite = PersIcons[PlayerPrefs.GetInt("WhichPers")];
        PersIcon.sprite = PersCont.IconsForSelecter[PersCont.WhichPers];
        LocationIcon.sprite = LocSelecter.IconsForLocation[LocSelecter.WhichLocation];

        

        // Merges saved unlocks into the inspector defaults. For example, Byed [1,0,0] with "Pers1"
        // saved as 1 and "Pers2" missing becomes [1,1,0].
        if (Byed.Count > 0)
        {
            while (loadedPers < Byed.Count)
            {
                if (Byed[loadedPers] == 0)
                {
                    Byed[loadedPers] = PlayerPrefs.GetInt("Pers" + loadedPers);
                }
                loadedPers++;
            }
        }

        if (Opened.Count > 0)
        {
            while (loadedLocations < Opened.Count)
            {
                if (Opened[loadedLocations] == 0)
                {
                    Opened[loadedLocations] = PlayerPrefs.GetInt("Loc" + loadedLocations);
                }
                loadedLocations++;
            }
        }

        // These run before the clone loops below, so they only touch items already in the lists
        // from the inspector. The clones are laid out when the select screens open.
        MoveToWhichAndSelectAndScalePers();
        MoveToWhichAndSelectAndScaleLocation();

        if (PersIcons.Count > 0)
        {
            Debug.Log("Work");
            while (builtPersIcons < PersIcons.Count)
            {
                // Clone i is placed i spacing steps to the right of the template. With 540
                // spacing, clone 2 sits 1080 units right of the template.
                GameObject tmp = Instantiate(Person, Person.transform.position + Person.transform.right * (DistForPersCarusel * builtPersIcons), Person.transform.rotation);
                tmp.SetActive(true);
                
                // Assigning transform.parent keeps the world position just computed, while putting
                // the clone into the same UI container as the template.
                tmp.transform.parent = Person.transform.parent;
                // Tweens the clone to full scale over TimeForStep.
                tmp.GetComponent<RectTransform>().DOScale(Vector3.one, TimeForStep);
                tmp.GetComponent<Image>().enabled = true;
                tmp.GetComponent<Image>().sprite = PersIcons[builtPersIcons];
                CarouselPool.Add(tmp);
                builtPersIcons++;
            }
        }

        if (LocationIcons.Count > 0)
        {
            while (builtLocationIcons < LocationIcons.Count)
            {
                // Same construction as the character loop, using the location template and
                // DistForLocationCarusel.
                GameObject tmp = Instantiate(Loction, Loction.transform.position + Loction.transform.right * (DistForLocationCarusel * builtLocationIcons), Loction.transform.rotation);
                tmp.SetActive(true);

                tmp.transform.parent = Loction.transform.parent;
                tmp.GetComponent<Image>().enabled = true;
                tmp.GetComponent<Image>().sprite = LocationIcons[builtLocationIcons];
                tmp.GetComponent<RectTransform>().DOScale(Vector3.one, TimeForStep);
                CarouselLocation.Add(tmp);
                builtLocationIcons++;
            }
        }

        // Starts menu music once the carousels are in place.
        SuondManager.Instance.MenuMusic();

    }


    /// <summary>
    /// Centres the carousel on LocSelecter.WhichLocation. The first loop snaps item i to the
    /// template x plus i times the spacing. The second loop tweens every item left by WhichLocation
    /// spacings. Example: with spacing 500 and WhichLocation 2, item 2 starts at template x + 1000
    /// and moves to template x. Unselected items fade to 0.5 and shrink to 0.8. The selected item
    /// returns to scale 1, fully opaque only if Opened.
    /// </summary>
    void MoveToWhichAndSelectAndScaleLocation()
    {
        for (int i = 0; i <= CarouselLocation.Count - 1; i++)
        {
            // Only x is snapped, which discards any offset left by earlier step tweens. The item's
            // own y and z are kept.
            CarouselLocation[i].transform.position = new Vector3(Loction.transform.position.x,
                                                                        CarouselLocation[i].transform.position.y,
                                                                        CarouselLocation[i].transform.position.z) + Vector3.right * (DistForLocationCarusel * i);
        }

        for (int i = 0; i <= CarouselLocation.Count - 1; i++)
        {
            // Computed from the position snapped in the first loop, not from where a running tween
            // would finish.
            var targetX = CarouselLocation[i].transform.position.x - DistForLocationCarusel * LocSelecter.WhichLocation;
            CarouselLocation[i].transform.DOMoveX(targetX, TimeForStep);
            if (i != LocSelecter.WhichLocation)
            {
                CarouselLocation[i].GetComponent<Image>().DOFade(0.5f, 0.5f);
                CarouselLocation[i].GetComponent<RectTransform>().DOScale(new Vector3(0.8f, 0.8f, 0.8f), TimeForStep);
                if (Opened[i] == 1)
                {
                    // Each clone needs a child named "Price" with a Text component. It shows
                    // "Unlocked" or the price from PriceLocations.
                    CarouselLocation[i].transform.Find("Price").GetComponent<Text>().text = "Unlocked";
                }
                else
                {
                    CarouselLocation[i].transform.Find("Price").GetComponent<Text>().text = "" + PriceLocations[i];
                }
            }
            else if (Opened[i] == 1)
            {
                CarouselLocation[i].GetComponent<Image>().DOFade(1, 0.5f);
                CarouselLocation[i].GetComponent<RectTransform>().DOScale(Vector3.one, TimeForStep);
                CarouselLocation[i].transform.Find("Price").GetComponent<Text>().text = "Unlocked";
            }
            else
            {
                CarouselLocation[i].GetComponent<Image>().DOFade(0.5f, 0.5f);
                CarouselLocation[i].GetComponent<RectTransform>().DOScale(Vector3.one, TimeForStep);
                CarouselLocation[i].transform.Find("Price").GetComponent<Text>().text = "" + PriceLocations[i];
            }
        }
    }

    /// <summary>
    /// Character counterpart of the location layout, with the same snap-then-shift positioning.
    /// Unselected items also get their Button disabled, so only the centred icon can be pressed.
    /// </summary>
    void MoveToWhichAndSelectAndScalePers()
    {
        for (int i = 0; i <= CarouselPool.Count - 1; i++)
        {
            CarouselPool[i].transform.position = new Vector3(Person.transform.position.x,
                                                             CarouselPool[i].transform.position.y,
                                                             CarouselPool[i].transform.position.z) + Vector3.right * (DistForPersCarusel * i);

        }

            for (int i = 0; i <= CarouselPool.Count - 1; i++)
            {
                var targetX = CarouselPool[i].transform.position.x - DistForPersCarusel * PersCont.WhichPers;
                CarouselPool[i].transform.DOMoveX(targetX, TimeForStep);
                if (i != PersCont.WhichPers)
                {
                    CarouselPool[i].GetComponent<Image>().DOFade(0.5f, 0.5f);
                    CarouselPool[i].GetComponent<RectTransform>().DOScale(new Vector3(0.8f, 0.8f, 0.8f), TimeForStep);
                    CarouselPool[i].GetComponent<Button>().enabled = false;
                    if (Byed[i] == 1)
                    {
                        CarouselPool[i].transform.Find("Price").GetComponent<Text>().text = "Unlocked";
                    }
                    else
                    {
                        CarouselPool[i].transform.Find("Price").GetComponent<Text>().text = "" + PricePerses[i];
                    }
                    
                }
                else if (Byed[i] == 1)
                {
                    // A selected unlocked character only fades in and relabels. Its scale and
                    // Button state are left as they were.
                    CarouselPool[i].GetComponent<Image>().DOFade(1, 0.5f);
                    CarouselPool[i].transform.Find("Price").GetComponent<Text>().text = "Unlocked";
                }
                else
                {
                    CarouselPool[i].GetComponent<Image>().DOFade(0.5f, 0.5f);
                    CarouselPool[i].transform.Find("Price").GetComponent<Text>().text = "" + PricePerses[i];
                    CarouselPool[i].GetComponent<RectTransform>().DOScale(Vector3.one, TimeForStep);
                    // A locked centred character stays clickable, so OnPersButton can offer the
                    // purchase.
                    CarouselPool[i].GetComponent<Button>().enabled = true;
                }
            }

    }

    /// <summary>
    /// Escape, which Unity also raises for the Android back button, quits the app only from the
    /// Normal state.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (state == MenuState.Normal)
            {
                Debug.Log("Exit");
                Application.Quit();
            }
        }
    }

    /// <summary>
    /// Earliest Time.time at which the next selector step is accepted. It is separate from the
    /// TimeForStep duration.
    /// </summary>
    float timeForStep;

    /// <summary>
    /// Lowers every menu panel flag, restarts menu music and zeroes the current run score.
    /// </summary>
    public void ShowNormal()
    {

        MainAnimator.SetBool("MScUp", false);
        MainAnimator.SetBool("PSUp", false);
        MainAnimator.SetBool("LSUp", false);
        MainAnimator.SetBool("LoseAct", false);
        MainAnimator.SetBool("PBG", false);

        Debug.Log("Normal");
        SuondManager.Instance.MenuMusic();



        ScContr.ScoresNow = 0;
    }

    /// <summary>
    /// Raises the character select panel, enables carousel swiping and re-centres the character
    /// carousel on PersCont.WhichPers.
    /// </summary>
    public void ShowSelectPers()
    {
        if (canClick)
        {
            MainAnimator.SetBool("MScUp", true);
        }

        MainAnimator.SetBool("PSUp", true);
        MainAnimator.SetBool("LSUp", false);
        MainAnimator.SetBool("PBG", false);

        SwipeCarouselContr.SetActive(true);
        MoveToWhichAndSelectAndScalePers();

        Debug.Log("SelectPers");
        MainAnimator.SetBool("LoseAct", false);

    }

    /// <summary>
    /// Raises the location panel, re-centres the location carousel and shows the menu background.
    /// </summary>
    public void ShowSelectLocation()
    {

        if (canClick)
        {
            MainAnimator.SetBool("PSUp", false);
        }

        MainAnimator.SetBool("LSUp", true);
        MainAnimator.SetBool("MScUp", true);

        MoveToWhichAndSelectAndScaleLocation();

        BacgroundMenu.enabled = true;
        MainAnimator.SetBool("PBG", false);
        MainAnimator.SetBool("LoseAct", false);

        Debug.Log("Select Location");

    }


    /// <summary>
    /// Starts a run. It applies the chosen character and location through PersCont and LocSelecter,
    /// hides swipe controllers and the tutorial, and resets the PlayerMover flags and step
    /// counters. It then returns the player to startposition, switches to game music and zeroes the
    /// score.
    /// </summary>
    public void ShowGame()
    {
        Time.timeScale = 1;
        SwipeTutorContr.SetActive(false);
        SwipeCarouselContr.SetActive(false);
        Player.SetActive(true);
        Tutorial.SetActive(false);

        PersCont.SetPers();
        LocSelecter.SetLocation();

        if (canClick)
        {
            MainAnimator.SetBool("PSUp", false);
        }
        MainAnimator.SetBool("LSUp", false);
        MainAnimator.SetBool("MScUp", true);
        MainAnimator.SetBool("PBG", true);
        MainAnimator.SetBool("RUp", false);

        BacgroundMenu.enabled = false;

        Debug.Log("NowGame");

        PlayerMover Pm = Player.GetComponent<PlayerMover>();
        Pm.BackwardWall = false;
        Pm.ForwardWall = false;
        Pm.RightWall = false;
        Pm.LeftWall = false;
        Pm.xSteps = 0f;
        Pm.zSteps = 0f;
        MainAnimator.SetBool("LoseAct", false);
        // DOTween.Clear kills every tween, including carousel fades and moves. Doing it before the
        // reposition below stops any still-running tween from changing positions after the reset.
        DOTween.Clear();

        Player.transform.position = startposition;
        SuondManager.Instance.GameMusic();

        ScContr.ScoresNow = 0;
        

    }

    /// <summary>
    /// Runs after the setter has set the scale to 1, so the final time scale is 0.
    /// </summary>
    public void ShowPause()
    {
        Time.timeScale = 0;
        MainAnimator.SetBool("PBG", false);
    }

    /// <summary>
    /// Restores normal speed and clears PBG.
    /// </summary>
    public void UnPause()
    {
        Time.timeScale = 1;
        MainAnimator.SetBool("PBG", false);
    }


    /// <summary>
    /// Sets up the tutorial. It destroys any location object built earlier, hides the menu
    /// background, activates the player and tutorial objects, and returns the player to
    /// startposition with its step counters cleared.
    /// </summary>
    public void ShowTutor()
    {
        
        if(LocSelecter.Location != null)
        {
            Destroy(LocSelecter.Location);
        }
        BacgroundMenu.enabled = false;

        MainAnimator.SetBool("PSUp", false);
        MainAnimator.SetBool("LSUp", false);
        MainAnimator.SetBool("MScUp", true);
        Debug.Log("NowTutuor");

        Player.SetActive(true);
        Tutorial.SetActive(true);
        PersCont.SetPers();

        SwipeTutorContr.SetActive(true);
        SwipeCarouselContr.SetActive(false);

        PlayerSelectCarouselController.SetActive(false);

        MainAnimator.SetBool("PBG", true);
        MainAnimator.SetBool("LoseAct", false);

        DOTween.Clear();

        Player.transform.position = startposition;

        PlayerMover Pm = Player.GetComponent<PlayerMover>();
        Pm.xSteps = 0f;
        Pm.zSteps = 0f;

    }

    /// <summary>
    /// Hides the player and destroys the location object after 0.2 seconds, then returns swiping to
    /// the carousel controller.
    /// </summary>
    public void ShowResoult()
    {
        Debug.Log("NowResoult");

        Player.SetActive(false);

        Destroy(LocSelecter.Location, 0.2f);

        SwipeTutorContr.SetActive(false);
        SwipeCarouselContr.SetActive(true);

        MainAnimator.SetBool("PBG", false);
        MainAnimator.SetBool("LoseAct", false);

    }

    /// <summary>
    /// Switches to the tutorial, then applies the character again after ShowTutor has already done
    /// so.
    /// </summary>
    public void OnHelpButtonClick()
    {
        state = MenuState.Tutorial;
        PersCont.SetPers();
    }

    /// <summary>
    /// Leaves the lose screen. It removes the player and location before returning to Normal and
    /// showing the background.
    /// </summary>
    public void OnBackFromLose()
    {
        Player.SetActive(false);
        Destroy(LocSelecter.Location);

        state = MenuState.Normal;
        MainAnimator.SetBool("LoseAct", false);
        BacgroundMenu.enabled = true;

    }

    /// <summary>
    /// Pauses without changing `state`, so the state stays Game. Because of that,
    /// OnApplicationPause and OnApplicationFocus can still call this again. OnPBackButton reverses
    /// every step here.
    /// </summary>
    public void OnPauseButton()
    {
        Time.timeScale = 0;
        MainAnimator.SetBool("PBG", false);
        MainAnimator.SetBool("pBack", true);
        SuondManager.Instance.StopOnPause();
    }

    /// <summary>
    /// Resumes a paused run: normal time, PBG raised, pBack cleared and game music again.
    /// </summary>
    public void OnPBackButton()
    {
        Time.timeScale = 1;
        MainAnimator.SetBool("PBG", true);
        MainAnimator.SetBool("pBack", false);
        SuondManager.Instance.GameMusic();
    }

    /// <summary>
    /// "FirstStart" reads 0 until OnResoultButtonClick stores 1, so the first press of Play always
    /// goes to the tutorial.
    /// </summary>
    public void OnPlayButton()
    {
        if (PlayerPrefs.GetInt("FirstStart") == 0)
        {
            state = MenuState.Tutorial;
        }
        else
        {
            state = MenuState.LocationSelect;
            SwipeCarouselContr.SetActive(true);
        }

    }

    /// <summary>
    /// Continues from the result screen. The first-run branch marks the tutorial as done, closes it
    /// and resets the player. Later runs instead clear the PlayerMover step counters and call
    /// MoveMain with zeros. Both branches go to location select and play menu music.
    /// </summary>
    public void OnResoultButtonClick()
    {
        if (PlayerPrefs.GetInt("FirstStart") == 0)
        {
            
            PlayerPrefs.SetInt("FirstStart", 1);
           


            MainAnimator.SetBool("RUp", false);
            BacgroundMenu.enabled = true;
            Tutorial.SetActive(false);
            SwipeTutorContr.SetActive(false);
            // Goes through Instance, which is this object when only one MenuScript exists.
            MenuScript.Instance.state = MenuScript.MenuState.LocationSelect;

            Player.transform.position = startposition;

            SuondManager.Instance.MenuMusic();
        }
        else
        {
            state = MenuState.LocationSelect;
            MainAnimator.SetBool("RUp", false);

            PlayerMover Pm = Player.GetComponent<PlayerMover>();
            Pm.xSteps = 0f;
            Pm.zSteps = 0f;
            Pm.MoveMain(0, 0, 0);

            SuondManager.Instance.MenuMusic();
        }

    }

    public void SettingsButtonClick()
    {
        MainAnimator.SetBool("SS", true);

    }

    /// <summary>
    /// Closes the character purchase dialog. DOTween.Clear stops the endless pulse started in
    /// OnPersButton, then the icon fades back to half alpha and becomes clickable again.
    /// </summary>
    public void OnCancelAcceptBuyButton()
    {
        MainAnimator.SetBool("UnlockPers", false);
        PlayerSelectCarouselController.SetActive(true);
        DOTween.Clear();
        CarouselPool[PersCont.WhichPers].GetComponent<Image>().DOFade(0.5f, 0.5f);
        CarouselPool[PersCont.WhichPers].GetComponent<Button>().enabled = true;
        forwardSelecter.SetActive(true);

    }

    /// <summary>
    /// Marks the centred character as bought both in memory and in PlayerPrefs "Pers" plus the
    /// index, so Start restores it on the next launch. The pulse is cleared and the carousel
    /// controls are re-enabled.
    /// </summary>
    public void OnAcceptBuyButton()
    {
        Byed[PersCont.WhichPers] = 1;
        DOTween.Clear();
        CarouselPool[PersCont.WhichPers].GetComponent<Image>().DOFade(1, 0.5f);
        CarouselPool[PersCont.WhichPers].transform.Find("Price").GetComponent<Text>().text = "Unlocked";
        PlayerPrefs.SetInt("Pers" + PersCont.WhichPers, 1);
        MainAnimator.SetBool("UnlockPers", false);
        PlayerSelectCarouselController.SetActive(true);
        CarouselPool[PersCont.WhichPers].GetComponent<Button>().enabled = true;
        forwardSelecter.SetActive(true);
        SuondManager.Instance.PlayBuyPers();
    }

    /// <summary>
    /// Unlocks the centred location and charges its price from both the in-memory score and the
    /// saved "Scores". For example, 1500 saved with a price of 1000 leaves 500. The unlock is saved
    /// as "Loc" plus the index.
    /// </summary>
    public void OnAcceptBuyLocation()
    {
        Opened[LocSelecter.WhichLocation] = 1;
        ScContr.ScoresNow -= PriceLocations[LocSelecter.WhichLocation];
        PlayerPrefs.SetInt("Scores", PlayerPrefs.GetInt("Scores") - PriceLocations[LocSelecter.WhichLocation]);
        // Stops the endless pulse started in OnLocationButton before setting the final full-alpha
        // fade.
        DOTween.Clear();
        CarouselLocation[LocSelecter.WhichLocation].GetComponent<Image>().DOFade(1, 0.5f);
        CarouselLocation[LocSelecter.WhichLocation].transform.Find("Price").GetComponent<Text>().text = "Unlocked";
        PlayerPrefs.SetInt("Loc" + LocSelecter.WhichLocation, 1);
        MainAnimator.SetBool("BuyLoc", false);
        CarouselLocation[LocSelecter.WhichLocation].GetComponent<Button>().enabled = true;
        
        SuondManager.Instance.PlayBuyLoc();
        SwipeCarouselContr.SetActive(true);
    }

    /// <summary>
    /// Closes the location purchase dialog, stops the pulse and restores half alpha, the button and
    /// swiping.
    /// </summary>
    public void OnCancelAcceptBuyLocation()
    {
        MainAnimator.SetBool("BuyLoc", false);
        DOTween.Clear();
        CarouselLocation[LocSelecter.WhichLocation].GetComponent<Image>().DOFade(0.5f, 0.5f);
        CarouselLocation[LocSelecter.WhichLocation].GetComponent<Button>().enabled = true;
        SwipeCarouselContr.SetActive(true);
    }

    /// <summary>
    /// For an owned character, it saves the choice and moves to location select. For a locked one
    /// that ScContr.MyFloat can pay for, it opens the UnlockPers dialog, locks the carousel and
    /// disables the icon's button. For a locked one it cannot pay for, it does nothing.
    /// </summary>
    public void OnPersButton()
    {
        if (Byed[PersCont.WhichPers] == 1)
        {
            PlayerPrefs.SetInt("WhichPers", PersCont.WhichPers);
            state = MenuState.LocationSelect;
        }
        else if(ScContr.MyFloat >= PricePerses[PersCont.WhichPers])
        {
            MainAnimator.SetBool("UnlockPers", true);
            // SetLoops(-1, Yoyo) pulses the alpha between its current value and 1 until a
            // DOTween.Clear in the accept or cancel handler.
            CarouselPool[PersCont.WhichPers].GetComponent<Image>().DOFade(1, 0.5f).SetLoops(-1, LoopType.Yoyo);
            PlayerSelectCarouselController.SetActive(false);
            CarouselPool[PersCont.WhichPers].GetComponent<Button>().enabled = false;
        }
    }

    /// <summary>
    /// An opened location saves "WhichLoc" and starts the game. A locked one is offered for
    /// purchase when the saved "Scores", defaulting to 0, covers its price. Otherwise nothing
    /// happens.
    /// </summary>
    public void OnLocationButton()
    {
        if (Opened[LocSelecter.WhichLocation] == 1)
        {

            state = MenuState.Game;
            PlayerPrefs.SetInt("WhichLoc", LocSelecter.WhichLocation);
            MainAnimator.SetBool("LoseAct", false);
        }
        else if (PlayerPrefs.GetInt("Scores", 0) >= PriceLocations[LocSelecter.WhichLocation])
        {
            MainAnimator.SetBool("BuyLoc", true);
            SwipeCarouselContr.SetActive(false);
            CarouselLocation[LocSelecter.WhichLocation].GetComponent<Image>().DOFade(1, 0.5f).SetLoops(-1, LoopType.Yoyo);
            CarouselLocation[LocSelecter.WhichLocation].GetComponent<Button>().enabled = false;

        }
    }

    /// <summary>
    /// Back from character select goes straight to the main menu.
    /// </summary>
    public void OnBackFromSelectPlayerButton()
    {
         state = MenuState.Normal;

    }

    public void OnBackFromPause()
    {
        SwipeTutorContr.SetActive(false);

        swL.SetActive(false);
        swR.SetActive(false);
        swU.SetActive(false);
        swD.SetActive(false);

        Tutorial.SetActive(false);

        state = MenuState.Normal;
         Time.timeScale = 1;
        MainAnimator.SetBool("pBack", false);
        BacgroundMenu.enabled = true;
        Player.SetActive(false);
        SwipeCarouselContr.SetActive(true);
    }

    /// <summary>
    /// Back from the tutorial goes to the main menu.
    /// </summary>
    public void OnBackFromTutorial()
    {
        state = MenuState.Normal;
        
    }
    /// <summary>
    /// Only lowers the settings panel flag. `state` is not touched.
    /// </summary>
    public void OnBackFromSsettings()
    {
        MainAnimator.SetBool("SS", false);
    }

    /// <summary>
    /// Setting PlayerSelect first runs ShowSelectPers, which enables swiping and re-centres the
    /// character carousel. Normal then lowers all panels.
    /// </summary>
    public void OnBackFromLocationSelectButton()
    {
        state = MenuState.PlayerSelect;
        state = MenuState.Normal;


    }

    /// <summary>
    /// Steps one item to the left, at most once per TimeForStep. In PlayerSelect it decrements
    /// PersCont.WhichPers unless that is already 0. In LocationSelect it does the same for the
    /// location index. Both carousels shift right by one spacing. Example: WhichPers 2 becomes 1,
    /// every icon moves 540 right, and icon 1 lands at the centre.
    /// </summary>
    public void OnLeftSelecterMove()
    {
        if (Time.time > timeForStep)
        {
            if (state == MenuState.PlayerSelect)
            {
                if (PersCont.WhichPers > 0)
                {

                    PersCont.WhichPers--;
                    PlayerPrefs.SetInt("WhichPers", PersCont.WhichPers);

                    for (int i = 0; i <= CarouselPool.Count - 1; i++)
                    {
                        // The target is relative to the current x. The cooldown equals the tween
                        // duration, so the previous move has normally finished before this reads
                        // the position.
                        var targetX = CarouselPool[i].transform.position.x + DistForPersCarusel;
                        CarouselPool[i].transform.DOMoveX(targetX, TimeForStep);
                        viewedPers--;
                        if (i != PersCont.WhichPers)
                        {
                            CarouselPool[i].GetComponent<Image>().DOFade(0.5f, 0.5f);
                            CarouselPool[i].GetComponent<RectTransform>().DOScale(new Vector3(0.8f, 0.8f, 0.8f), TimeForStep);
                            CarouselPool[i].GetComponent<Button>().enabled = false;
                        }
                        else
                        {
                            if (Byed[i] == 1)
                            {
                                CarouselPool[i].GetComponent<Image>().DOFade(1, 0.5f);
                            }
                            else
                            {
                                CarouselPool[i].GetComponent<Image>().DOFade(0.5f, 0.5f);
                            }
                            // The selected item gets full scale and an enabled button, while the
                            // rest are dimmed, shrunk and disabled.
                            viewedPers = i;


                            CarouselPool[i].GetComponent<RectTransform>().DOScale(Vector3.one, TimeForStep);
                            CarouselPool[i].GetComponent<Button>().enabled = true;
                        }
                    }



                }
            }

            if (state == MenuState.LocationSelect)
            {
                if (LocSelecter.WhichLocation > 0)
                {

                    LocSelecter.WhichLocation--;
                    // Saved immediately, so the browsed location persists even without a press on
                    // the location button.
                    PlayerPrefs.SetInt("WhichLoc", LocSelecter.WhichLocation);



                    for (int i = 0; i <= CarouselLocation.Count - 1; i++)
                    {
                        var targetX = CarouselLocation[i].transform.position.x + DistForLocationCarusel;
                        CarouselLocation[i].transform.DOMoveX(targetX, TimeForStep);
                        if (i != LocSelecter.WhichLocation)
                        {
                            CarouselLocation[i].GetComponent<Image>().DOFade(0.5f, 0.5f);
                            CarouselLocation[i].GetComponent<RectTransform>().DOScale(new Vector3(0.8f, 0.8f, 0.8f), TimeForStep);

                        }
                        else
                        {
                            // An opened location fades fully in. A locked one stays at half alpha
                            // but is still enlarged to mark it as centred.
                            if (Opened[i] == 1)
                            {
                                CarouselLocation[i].GetComponent<Image>().DOFade(1, 0.5f);
                                CarouselLocation[i].GetComponent<RectTransform>().DOScale(Vector3.one, TimeForStep);
                            }
                            else
                            {
                                CarouselLocation[i].GetComponent<Image>().DOFade(0.5f, 0.5f);
                            }

                            CarouselLocation[i].GetComponent<RectTransform>().DOScale(Vector3.one, TimeForStep);

                            
                        }
                    }





                }
            }
            // Set even when the index was already at 0, so presses at the edge also start the
            // cooldown.
            timeForStep = Time.time + TimeForStep;
        }
        
    }

    /// <summary>
    /// Steps one item to the right, mirroring OnLeftSelecterMove with the direction reversed. The
    /// character bound comes from PersCont.PersPool and the location bound from
    /// LocSelecter.LocationPool. With 5 entries, the highest index reached is 4.
    /// </summary>
    public void OnRightSelecterMove()
    {
        if (Time.time > timeForStep)
        {
            // Kills every running tween before the new step, including a move still in progress.
            // That item then starts its next move from wherever it stopped.
            DOTween.Clear();
            if (state == MenuState.PlayerSelect)
            {
                if (PersCont.WhichPers < PersCont.PersPool.Count - 1)
                {

                    PersCont.WhichPers++;
                    // Saved right away, like in the left step.
                    PlayerPrefs.SetInt("WhichPers", PersCont.WhichPers);

                    for (int i = 0; i <= CarouselPool.Count - 1; i++)
                    {
                        var targetX = CarouselPool[i].transform.position.x - DistForPersCarusel;
                        CarouselPool[i].transform.DOMoveX(targetX, TimeForStep);
                        viewedPers++;
                        Debug.Log(CarouselPool[i].transform.position.x + " " + targetX);
                        if (i != PersCont.WhichPers)
                        {
                            CarouselPool[i].GetComponent<Image>().DOFade(0.5f, 0.5f);
                            CarouselPool[i].GetComponent<RectTransform>().DOScale(new Vector3(0.8f, 0.8f, 0.8f), TimeForStep);
                            CarouselPool[i].GetComponent<Button>().enabled = false;
                        }
                        else
                        {
                            if (Byed[i] == 1)
                            {
                                CarouselPool[i].GetComponent<Image>().DOFade(1, 0.5f);
                            }
                            else
                            {
                                CarouselPool[i].GetComponent<Image>().DOFade(0.5f, 0.5f);
                            }
                           

                            viewedPers = i;
                           

                            CarouselPool[i].GetComponent<RectTransform>().DOScale(Vector3.one, TimeForStep);
                            CarouselPool[i].GetComponent<Button>().enabled = true;
                        }
                    }
                }
            }

            if (state == MenuState.LocationSelect)
            {
                if (LocSelecter.WhichLocation < LocSelecter.LocationPool.Count - 1)
                {
                   

                    LocSelecter.WhichLocation++;
                    PlayerPrefs.SetInt("WhichLoc", LocSelecter.WhichLocation);
                    

                    for (int i = 0; i <= CarouselLocation.Count - 1; i++)
                    {
                        var targetX = CarouselLocation[i].transform.position.x - DistForLocationCarusel;
                        // Uses a fixed 0.2-second duration here, while the other tweens in this
                        // method use TimeForStep.
                        CarouselLocation[i].transform.DOMoveX(targetX, 0.2f);
                        
                        if (i != LocSelecter.WhichLocation)
                        {
                            CarouselLocation[i].GetComponent<Image>().DOFade(0.5f, 0.5f);
                            CarouselLocation[i].GetComponent<RectTransform>().DOScale(new Vector3(0.8f, 0.8f, 0.8f), TimeForStep);

                        }
                        else
                        {
                            // Same styling as the left step. The centred location is enlarged in
                            // both branches and fully opaque only when opened.
                            if (Opened[i] == 1)
                            {
                                CarouselLocation[i].GetComponent<Image>().DOFade(1, 0.5f);
                                CarouselLocation[i].GetComponent<RectTransform>().DOScale(Vector3.one, TimeForStep);

                            }
                            else
                            {
                                CarouselLocation[i].GetComponent<Image>().DOFade(0.5f, 0.5f);
                                CarouselLocation[i].GetComponent<RectTransform>().DOScale(Vector3.one, TimeForStep);
                            }

                            
                        }
                    }
                    



                }
            }
            // Starts the cooldown for the next step, even if no index changed.
            timeForStep = Time.time + TimeForStep;
        }
    }


}
