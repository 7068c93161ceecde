/*
 * Reacts to this object's trigger contacts by the other collider's tag: coins and chests add
 * score, play effects and sounds, and are destroyed. Trees, water and mobs end the run by clearing
 * canMove on the swipe controller and, at once or after a delay through Utonul, showing the lose
 * animation and setting time scale to zero. A chest moves the menu into its result state instead.
 */
using UnityEngine;

public class TriggerController : MonoBehaviour {

    public ParticleSystem CoinsPart;
    public ParticleSystem ChestPart;
    public ParticleSystem WaterPart;
    public ParticleSystem TreePart;
    public Animator MainAnim;
    public ScoresController ScContr;
    public GameObject Tutor;
    public SwipeRotationTest swRotTest;
    public GameObject Player;

	// Use this for initialization
    
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnTriggerEnter(Collider other)
    {



                    if (other.tag == "Coin")
        {
            // In the tutorial, points count only while the "FirstStart" preference is still 0 and
            // stored Scores are under 500; in Game state they always count.
            if (MenuScript.Instance.state == MenuScript.MenuState.Tutorial && PlayerPrefs.GetInt("FirstStart", 0) == 0 && PlayerPrefs.GetInt("Scores") < 500)
            {
                ScContr.AddScoresWhenCoin();
            }
            if (MenuScript.Instance.state == MenuScript.MenuState.Game)
            {
                ScContr.AddScoresWhenCoin();
            }
            Debug.Log("CoinCollided");
            SuondManager.Instance.PlayCoin();
            Destroy(other.gameObject);
            CoinsPart.Play();
            
        }
        // Each tag gets its own if rather than an else chain; a collider has one tag, so at most
        // one branch runs.
        if (other.tag == "Tree")
        {
            Debug.Log("TreeCollided");
            // The lose screen comes 0.2 seconds later, letting the tree particles and sound start
            // first.
            Invoke("Utonul", 0.2f);
            TreePart.Play();
            SuondManager.Instance.PlayTree();
            SuondManager.Instance.MenuSource.Stop();
            SuondManager.Instance.PlayLose();

            swRotTest.canMove = false;
      

           
        }
        
        if (other.tag == "Chest")
        {
            if (MenuScript.Instance.state == MenuScript.MenuState.Tutorial && PlayerPrefs.GetInt("FirstStart", 0) == 0 && PlayerPrefs.GetInt("Scores") < 500)
            {
                ScContr.AddScoresWhenChest();
            }
            // When "FirstStart" is set, reaching a chest in the tutorial hides the Tutor object
            // after half a second through UnActive.
            if ( MenuScript.Instance.state == MenuScript.MenuState.Tutorial && PlayerPrefs.GetInt("FirstStart", 0) != 0)
            {
                Invoke("UnActive", 0.5f);
            }
            if (MenuScript.Instance.state == MenuScript.MenuState.Game)
            {
                ScContr.AddScoresWhenChest();
            }
            Destroy(other.gameObject);
            ChestPart.Play();
            MainAnim.SetBool("RUp", true);
            SuondManager.Instance.PlayChest();
            // Leaving Game or Tutorial state also stops the swipe controller, which reads this
            // state every frame.
            MenuScript.Instance.state = MenuScript.MenuState.Resoult;
            SuondManager.Instance.MenuSource.Stop();
            SuondManager.Instance.PlayWin();
            


        }
        if (other.tag == "Water")
        {
            Invoke("Utonul", 0.5f);
            // The splash is a new instance at the player's position, tipped -90 degrees on x, so
            // it keeps playing after this object is deactivated.
            ParticleSystem SplashWater = Instantiate(WaterPart, transform.position, Quaternion.Euler(-90, 0, 0));
            SplashWater.Play();
            gameObject.SetActive(false);
            Debug.Log("WaterCollided");
            SuondManager.Instance.PlayWater();
            SuondManager.Instance.MenuSource.Stop();
            swRotTest.canMove = false;

        }
        if (other.tag == "Mob")
        {
            MainAnim.SetBool("LoseAct",true);
            // A time scale of zero freezes scaled time and physics, which pauses the run right
            // away.
            Time.timeScale = 0;
            Debug.Log("EnemyCollided");
            SuondManager.Instance.MenuSource.Stop();
            SuondManager.Instance.PlayLose();
            swRotTest.canMove = false;
        }
    }

    /// <summary>
    /// Shared lose step for tree and water contacts, run through Invoke by name, so renaming it
    /// breaks those delayed calls.
    /// </summary>
    public void Utonul()
    {
        MainAnim.SetBool("LoseAct", true);
        Time.timeScale = 0;
        SuondManager.Instance.MenuSource.Stop();
        SuondManager.Instance.PlayLose();
        
    }
     public void UnActive()
    {
        Tutor.SetActive(false);
    }
}
