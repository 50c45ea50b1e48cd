/*
 * Creates popup panels from a prefab list chosen by enum value and exposes itself through a static
 * instance that other scripts use to open them. Panelprefab must be filled in the inspector in the
 * order the switch expects; each case instantiates a fresh copy at the scene root and leaves its
 * lifetime to the panel itself. instance is assigned in Start, so it stays null until this
 * object's Start has run.
 */
using UnityEngine;

public class PopupManager : MonoBehaviour 
{

	public static PopupManager instance;
	public GameObject starHolderPrefab;
	public GameObject lockBtn;
	/// <summary>
	/// Indexes are not the enum ordinals: none takes an ordinal but no prefab, so youWin (ordinal
	/// 9) uses index 8, and winneranounce has no case, so from succOneLive (ordinal 27, index 25)
	/// each index is two below its ordinal.
	/// </summary>
	public GameObject[] Panelprefab;

    public enum PopupPanel
    {
        cloudPopUp,
        leveldetailPopu,
        invitefriends,
        quitgame,	
        buylives,
        noMoreMoves,
        noMoreTimes,
        targetReached,
        /// <summary>
        /// Placeholder for no popup; it falls into the empty default branch.
        /// </summary>
        none,
        youWin,
        paused,
        targetDescription,
        youLose,
        rateIt,
        boosterSpoon,
        boosterHand,
        boosterBomb,
        rewardPanel,
        step1,
        step2,
        step1com,
        step2com,
        rateKind2,
        announce,
        signInPlay,
        watchvideodiamond,
        winneranounce,
        succOneLive,
        succOneDiamond,
        competetorPanle,
        boosterPurcase,
        oopsfailedForm,
        succsubmited,
        loadingAds,
        succReward2Diamonds,
		succTwoDiamond,
		subscribewithfb,
		succReward50Diamonds,
    };

    public void LoadPopUp(PopupPanel thePanel)
    {
        switch (thePanel)
        {
            case PopupPanel.cloudPopUp:
				GameObject cloudPanel = GameObject.Instantiate(Panelprefab[0]);
				// Only the cloud panel survives scene loads; level selection and guest play open
				// it just before loading another scene.
				DontDestroyOnLoad (cloudPanel);
                break;
			case PopupPanel.leveldetailPopu:
				Instantiate(Panelprefab[1]);
                break;
			case PopupPanel.invitefriends:
				Instantiate(Panelprefab[2]);
                break;
			case PopupPanel.quitgame:
				Instantiate(Panelprefab[3]);
                break;
			case PopupPanel.buylives:
				Instantiate(Panelprefab[4]);
                break;
			case PopupPanel.noMoreMoves:
				Instantiate(Panelprefab[5]);
                break;
			case PopupPanel.noMoreTimes:
				Instantiate(Panelprefab[6]);
                break;
			case PopupPanel.targetReached:
				Instantiate(Panelprefab[7]);
                break;
			case PopupPanel.youWin:
				Instantiate(Panelprefab[8]);
                break;
			case PopupPanel.paused:
				Instantiate(Panelprefab[9]);
                break;
			case PopupPanel.targetDescription:
				Instantiate(Panelprefab[10]);
                break;
			case PopupPanel.youLose:
				Instantiate(Panelprefab[11]);
                break;

            case PopupPanel.rateIt:
				Instantiate(Panelprefab[12]);
                break;

            case PopupPanel.boosterSpoon:
				Instantiate(Panelprefab[13]);
                break;
            case PopupPanel.boosterHand:
				Instantiate(Panelprefab[14]);
			
                break;
            case PopupPanel.boosterBomb:
				Instantiate(Panelprefab[15]);
                break;
            case PopupPanel.rewardPanel:
				Instantiate(Panelprefab[16]);
                break;

            case PopupPanel.step1:
				Instantiate(Panelprefab[17]);
                break;
				
            case PopupPanel.step2:
				Instantiate(Panelprefab[18]);
                break;
            case PopupPanel.step1com:
				Instantiate(Panelprefab[19]);
                break;
            case PopupPanel.step2com:
			Instantiate(Panelprefab[20]);
                break;
            case PopupPanel.rateKind2:
				Instantiate(Panelprefab[21]);
                break;
            case PopupPanel.announce:
                Instantiate(Panelprefab[22]);
                break;
            case PopupPanel.signInPlay:
                Instantiate(Panelprefab[23]);
                break;
            case PopupPanel.watchvideodiamond:
				Instantiate(Panelprefab[24]);
                break;
            case PopupPanel.succOneLive:
				Instantiate(Panelprefab[25]);
                break;
            case PopupPanel.succOneDiamond:
				Instantiate(Panelprefab[26]);
                break;
            case PopupPanel.competetorPanle:
				Instantiate(Panelprefab[27]);
                break;
			case PopupPanel.boosterPurcase:
				Instantiate(Panelprefab[28]);
				break;
			case PopupPanel.oopsfailedForm:
				Instantiate(Panelprefab[29]);
				break;

			case PopupPanel.succsubmited:
				Instantiate(Panelprefab[30]);
				break;
			case PopupPanel.loadingAds:
			
				Instantiate(Panelprefab[31]);
				break;
			case PopupPanel.succReward2Diamonds:
				Instantiate(Panelprefab[32]);
				break;	
			case PopupPanel.succTwoDiamond:
				Instantiate(Panelprefab[33]);
				break;	
			case PopupPanel.subscribewithfb:
				Instantiate(Panelprefab[34]);
				break;	
			case PopupPanel.succReward50Diamonds:
				Instantiate(Panelprefab[35]);
				break;	
			// Any value without its own case, such as winneranounce, creates nothing.
			default:
			case PopupPanel.none:
                break;
        }


    }
    void Start()
    {
        // Set in Start rather than Awake, so other objects' Awake calls still see null; a second
        // PopupManager would replace the first.
        instance = this;

    }
    // Update is called once per frame
    void Update()
    {

    }
}
