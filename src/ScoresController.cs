using UnityEngine;
using UnityEngine.UI;

public class ScoresController : MonoBehaviour
{
    public Text Scores;
    public Text Resuolt;
    public Text Max;
    public int ScoresNow;
    public int OneCoinIs = 10;
    public int OneChestIs = 100;
    public int TutorCoins = 10;
    public int TutorChest = 100;
    public float MyFloat;
    private float delta = 100;
    public float ScoreSpeed = 0.1f;
    public Transform Player;
    public GameObject CoinInd;
    public GameObject ChestInd;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // The shown score moves toward ScoresNow by delta * ScoreSpeed per physics step; after a
        // coin with defaults that is 10 * 0.1 = 1 point per step.
        MyFloat = Mathf.MoveTowards(MyFloat, ScoresNow, delta * ScoreSpeed);
        Scores.text = MyFloat + "";
        Max.text = PlayerPrefs.GetInt("Scores").ToString();
        Resuolt.text = MyFloat + "";
    }

    public void AddScoresWhenCoin()
    {
        // Tutorial pickups add their own amounts, while the popup text and delta use OneCoinIs.
        if (MenuScript.Instance.State == MenuScript.MenuState.Tutorial)
        {
            ScoresNow += TutorCoins;
        }
        else
        {
            ScoresNow += OneCoinIs;
        }

        // The best score is written on each pickup that beats it, not at the end of a run.
        if (PlayerPrefs.GetInt("Scores") < ScoresNow)
        {
            PlayerPrefs.SetInt("Scores", ScoresNow);
        }


        GameObject Ind = Instantiate(CoinInd, Player.position, Quaternion.identity);
        delta = OneCoinIs;
        Ind.GetComponent<TextMesh>().text = OneCoinIs + "";
    }
    public void AddScoresWhenChest()
    {
        if (MenuScript.Instance.State == MenuScript.MenuState.Tutorial)
        {
            ScoresNow += TutorChest;
        }
        else
        {
            ScoresNow += OneChestIs;
        }

        if (PlayerPrefs.GetInt("Scores") < ScoresNow)
        {
            PlayerPrefs.SetInt("Scores", ScoresNow);
        }
        GameObject Ind = Instantiate(ChestInd, Player.position, Quaternion.identity);
        Ind.GetComponent<TextMesh>().text = OneChestIs + "";
        // With defaults a chest makes the counter climb 100 * 0.1 = 10 per step, catching up in
        // about 10 steps.
        delta = OneChestIs;
    }
}
