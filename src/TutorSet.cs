/*
 * Resets the tutorial scene each time this object is enabled. Any chest and coin clones from a
 * previous run are destroyed. Fresh copies of the template chest and eight template coins are then
 * made at the templates' positions, parented here and switched on. It also sets the animator's
 * BFTUT flag and shows the left-swipe hint. Disabling clears BFTUT and PlMov's Tutor flag, which
 * ends tutorial mode.
 */
using UnityEngine;

public class TutorSet : MonoBehaviour
{
    public PlayerMover PlMov;
    public GameObject Chest;
    public GameObject NewChest;
    public GameObject Coin;
    public GameObject Coin1;
    public GameObject Coin2;
    public GameObject Coin3;
    public GameObject Coin4;
    public GameObject Coin5;
    public GameObject Coin6;
    public GameObject Coin7;
    public GameObject NewCoin;
    public GameObject NewCoin1;
    public GameObject NewCoin2;
    public GameObject NewCoin3;
    public GameObject NewCoin4;
    public GameObject NewCoin5;
    public GameObject NewCoin6;
    public GameObject NewCoin7;
    public GameObject swL;
    public Animator MainAnim;
    private void OnEnable()
    { 
        // Unity's null check is also false for a destroyed object. On the first enable there is no
        // clone yet, so Destroy is skipped.
        if (NewChest)
        {
            Destroy(NewChest);
        }
        // The clone takes the template's world position and rotation, and assigning
        // transform.parent afterwards keeps that world pose.
        NewChest = Instantiate(Chest, Chest.transform.position, Chest.transform.rotation);
        NewChest.transform.parent = transform;
        // A clone copies its template's active state, so it is switched on explicitly in case the
        // template is kept inactive.
        NewChest.SetActive(true);
        MainAnim.SetBool("BFTUT", true);
        // The left hint matches the start cell, where SwipeTutorialController allows only a left
        // move.
        swL.SetActive(true);


        // Each coin repeats the chest's destroy-then-recreate steps, so every enable starts with
        // all eight coin clones in place.
        if (NewCoin)
        {
            Destroy(NewCoin);
        }
        NewCoin = Instantiate(Coin, Coin.transform.position, Coin.transform.rotation);
        NewCoin.transform.parent = transform;
        NewCoin.SetActive(true);
        if (NewCoin1)
        {
            Destroy(NewCoin1);
        }
        NewCoin1 = Instantiate(Coin1, Coin1.transform.position, Coin1.transform.rotation);
        NewCoin1.transform.parent = transform;
        NewCoin1.SetActive(true);
        if (NewCoin2)
        {
            Destroy(NewCoin2);
        }
        NewCoin2 = Instantiate(Coin2, Coin2.transform.position, Coin2.transform.rotation);
        NewCoin2.transform.parent = transform;
        NewCoin2.SetActive(true);
        if (NewCoin3)
        {
            Destroy(NewCoin3);
        }
        NewCoin3 = Instantiate(Coin3, Coin3.transform.position, Coin3.transform.rotation);
        NewCoin3.transform.parent = transform;
        NewCoin3.SetActive(true);
        if (NewCoin4)
        {
            Destroy(NewCoin4);
        }
        NewCoin4 = Instantiate(Coin4, Coin4.transform.position, Coin4.transform.rotation);
        NewCoin4.transform.parent = transform;
        NewCoin4.SetActive(true);
        if (NewCoin5)
        {
            Destroy(NewCoin5);
        }
        NewCoin5 = Instantiate(Coin5, Coin5.transform.position, Coin5.transform.rotation);
        NewCoin5.transform.parent = transform;
        NewCoin5.SetActive(true);
        if (NewCoin6)
        {
            Destroy(NewCoin6);
        }
        NewCoin6 = Instantiate(Coin6, Coin6.transform.position, Coin6.transform.rotation);
        NewCoin6.transform.parent = transform;
        NewCoin6.SetActive(true);
        if (NewCoin7)
        {
            Destroy(NewCoin7);
        }
        NewCoin7 = Instantiate(Coin7, Coin7.transform.position, Coin7.transform.rotation);
        NewCoin7.transform.parent = transform;
        NewCoin7.SetActive(true);
    }
    void Start()
    {

    }
    void Update()
    {

    }
    private void OnDisable()
    {
        // This ends the tutorial mode that SwipeTutorialController.Start turned on.
        PlMov.Tutor = false;
        MainAnim.SetBool("BFTUT", false);
    }
}
