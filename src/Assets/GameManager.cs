/*
 * Sets up a level scene. Start registers the instance, takes one life through StaticHolder, and
 * shows one helper character in both arrays depending on whether the level's target text mentions
 * eggs. MakeJumpTo plays the jump on the visible helpers, SetIntro shows the level's bomb intro,
 * and CheckIfTimeTakeLong polls every 60 seconds until currentStaris reaches 3.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour
{

    public static GameManager instance;
    public GameObject[] BombIntro;
    int currentLevel;

    public GameObject[] kindOfHelperChar;
    public GameObject[] kindOfHelpCharP;
    public int indexNo;
    public int currentStaris;

    void Start()
    {
        // instance is set in Start, so other scripts see it as null during their Awake.
        instance = this;
        // Each time this manager starts, the stored life count drops by one.
        StaticHolder.SetLives(StaticHolder.GetLives() - 1);
        SetHelpChar();
    }
    public void SetIntro()
    {
        currentLevel = PlayerPrefs.GetInt("Level");
        // A missing Level key reads as 0, and levels past the array's end are skipped.
        if (BombIntro.Length > currentLevel)
        {

            if (BombIntro[currentLevel])
                BombIntro[currentLevel].SetActive(true);
        }
    }
    public void MakeJumpTo()
    {
        // Only index 1 jumps, so on eggs levels (index 2) nothing happens.
        if (indexNo == 1)
        {
            if (kindOfHelperChar[indexNo].activeInHierarchy)
            {
                kindOfHelperChar[indexNo].GetComponentInChildren<CanvasAnimator>().StopAllAnimation();
                // CanvasAnimator undoes these scale and position offsets when the jump finishes.
                kindOfHelperChar[indexNo].GetComponentInChildren<CanvasAnimator>().AdjustScaleTo(new Vector3(0.35f, 0.35f, 0.35f));
                kindOfHelperChar[indexNo].GetComponentInChildren<CanvasAnimator>().AdjustPosition(new Vector3(5f, 20f, 0));
                kindOfHelperChar[indexNo].GetComponentInChildren<CanvasAnimator>().playAnimationType(CanvasAnimator.AnimationType.jump);
            }
            if (kindOfHelpCharP[indexNo].activeInHierarchy)
            {
                kindOfHelpCharP[indexNo].GetComponentInChildren<CanvasAnimator>().StopAllAnimation();
                kindOfHelpCharP[indexNo].GetComponentInChildren<CanvasAnimator>().AdjustScaleTo(new Vector3(0.35f, 0.35f, 0.35f));
                kindOfHelpCharP[indexNo].GetComponentInChildren<CanvasAnimator>().AdjustPosition(new Vector3(5f, 20f, 0));
                kindOfHelpCharP[indexNo].GetComponentInChildren<CanvasAnimator>().playAnimationType(CanvasAnimator.AnimationType.jump);
            }
        }
        else
        {
        }
    }

    void SetHelpChar()
    {
        currentLevel = PlayerPrefs.GetInt("Level");
        if (TargetDetail.target[currentLevel].Contains("eggs"))
            indexNo = 2;
        else
            indexNo = 1;
        // indexNo is always 1 or 2 here, so both arrays need at least indexNo+1 elements.
        if (indexNo > 0)
        {
            kindOfHelperChar[indexNo].SetActive(true);
            CanvasAnimator animator = kindOfHelperChar[indexNo].GetComponentInChildren<CanvasAnimator>();
            animator.playAnimationType(CanvasAnimator.AnimationType.idle);

            kindOfHelpCharP[indexNo].SetActive(true);
            CanvasAnimator animatorP = kindOfHelpCharP[indexNo].GetComponentInChildren<CanvasAnimator>();
            animatorP.playAnimationType(CanvasAnimator.AnimationType.idle);
        }
    }
    public IEnumerator CheckIfTimeTakeLong()
    {
        yield return new WaitForSeconds(60);
        if (FindObjectOfType<SessionAssistant>() && currentStaris >= 3)
            FindObjectOfType<SessionAssistant>().SendMessage("CallByForTimeTaken");
        else
            StartCoroutine(CheckIfTimeTakeLong());
    }
    // Update is called once per frame
    void Update()
    {

    }
}
