/*
 * Shows progress toward a goal of 150 gift cards as fill bars and percentages in two copies of
 * each UI element. When active, it then fetches the current competitor names from PlayerManager
 * into both competitor texts. It recalculates on every enable and disable.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GiftGraph : MonoBehaviour
{
    public static GiftGraph instance;
    public Text percentbarTextL,percentbarTextP;
    public Text percentGiftTextL,percentGiftTextP;
    public Text currentCompitetor1L, currentCompitetor1P;
    public Image graphBarL,graphBarP;
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
    }
    public void SetGraph()
    {
        int totalGiftCards = DataHelper.GetCurrentGiftsCards();
        // Example: 61 cards gives 40.67%, shown as 40% with 59% left, because the texts truncate
        // to int.
        float percent = ((float)totalGiftCards / 150) * 100;
        graphBarL.fillAmount = percent / 100;
        graphBarP.fillAmount = percent / 100;
        percentbarTextL.text = (int)percent+"%";
        percentbarTextP.text = (int)percent+"%";
        float percentLeft = 100 - percent;
        percentGiftTextL.text = (int)percentLeft + "% left";
        percentGiftTextP.text = (int)percentLeft + "% left";
        if (PlayerManager.instance && gameObject.activeInHierarchy)
            StartCoroutine(FetchCompetitor());
	
    }
    IEnumerator FetchCompetitor()
    {
        if (gameObject.activeInHierarchy)
        {
            // Waits for LoadCurrentCompetitor to finish before reading competitor1 and
            // competitor2.
            yield return StartCoroutine(PlayerManager.instance.LoadCurrentCompetitor());
            currentCompitetor1L.text = PlayerManager.instance.competitor1 + " & " + PlayerManager.instance.competitor2;
            currentCompitetor1P.text = PlayerManager.instance.competitor1 + " & " + PlayerManager.instance.competitor2;
        }
    }
    void OnEnable()
    {
        SetGraph();
    }
    void OnDisable()
    {
        SetGraph();
    }
    void Update()
    {

    }
}
