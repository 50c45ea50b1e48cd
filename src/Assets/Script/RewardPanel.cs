/*
 * Shows the reward popup's artwork for the kind of reward just earned, then, when the reward is
 * claimed, closes the panel, refreshes the menu's diamond and gift counters and loads the next
 * sub-page. Each picture has a landscape and a portrait copy, and both copies are switched on
 * together.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using System;
using System.Collections.Generic;

public class RewardPanel : MonoBehaviour
{
    public GameObject giftL;
    public GameObject giftP;
    public GameObject diamondL;
    public GameObject diamondP;
    public GameObject ganddP;
    public GameObject ganddL;
    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// This only switches objects on. Any other kind, including an empty string, leaves every
    /// picture as it was.
    /// </summary>
    public void SetGiftKind(String kind)
    {
        switch (kind)
        {
            case "Diamond":
                diamondL.SetActive(true);
                diamondP.SetActive(true);
                break;
            case "Gift":
                giftL.SetActive(true);
                giftP.SetActive(true);
                break;
            case "DiamondGift":
                ganddL.SetActive(true);
                ganddP.SetActive(true);
                break;
        }
    }
    private void ClaimReward()
    {
        StartCoroutine (AnimateAndExit ());
    }
    /// <summary>
    /// The first delay is half a second before OnExitPanel is sent to this GameObject's components.
    /// The page load then waits another 0.6 s after the counters are refreshed.
    /// </summary>
    IEnumerator AnimateAndExit()
    {
        yield return new WaitForSeconds(0.5f);
        SendMessage("OnExitPanel");
        ScrollerController.instance.UpdateDiamondAndGift(DataHelper.GetCurrentDiamonds(), DataHelper.GetCurrentGiftsCards());
        yield return new WaitForSeconds(0.6f);
        SubPagesManager.instance.LoadPage();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
