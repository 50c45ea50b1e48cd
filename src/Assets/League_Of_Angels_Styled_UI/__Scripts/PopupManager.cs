using UnityEngine;

public class PopupManager : MonoBehaviour 
{

	public static PopupManager instance;
	public GameObject starHolderPrefab;
	public GameObject lockBtn;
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
				GameObject cloudPanel = (GameObject)GameObject.Instantiate(Panelprefab[0]);
				DontDestroyOnLoad (cloudPanel);
                break;
			case PopupPanel.leveldetailPopu:
				GameObject levelDetailPopUp = (GameObject)Instantiate(Panelprefab[1]);
                break;
			case PopupPanel.invitefriends:
				GameObject invitefriendsPopUp = (GameObject)Instantiate(Panelprefab[2]);
                break;
			case PopupPanel.quitgame:
				GameObject quitGamePopUp = (GameObject)Instantiate(Panelprefab[3]);
                break;
			case PopupPanel.buylives:
				GameObject buyLivesPopUp = (GameObject)Instantiate(Panelprefab[4]);
                break;
			case PopupPanel.noMoreMoves:
				GameObject noMoreMovesPopUp = (GameObject) Instantiate(Panelprefab[5]);
                break;
			case PopupPanel.noMoreTimes:
				GameObject noMoreTimesPopUp = (GameObject) Instantiate(Panelprefab[6]);
                break;
			case PopupPanel.targetReached:
				GameObject targetReachedPopUp =(GameObject) Instantiate(Panelprefab[7]);
                break;
			case PopupPanel.youWin:
				GameObject youWinPopUp = (GameObject) Instantiate(Panelprefab[8]);
                break;
			case PopupPanel.paused:
				GameObject pausedPopUp = (GameObject) Instantiate(Panelprefab[9]);
                break;
			case PopupPanel.targetDescription:
				GameObject targetDescriptionPopUp = (GameObject) Instantiate(Panelprefab[10]);
                break;
			case PopupPanel.youLose:
				GameObject youLosePopUp = (GameObject) Instantiate(Panelprefab[11]);
                break;

            case PopupPanel.rateIt:
				GameObject rateItPopUp = (GameObject) Instantiate(Panelprefab[12]);
                break;

            case PopupPanel.boosterSpoon:
				GameObject boosterSpoonPopUp = (GameObject) Instantiate(Panelprefab[13]);
                break;
            case PopupPanel.boosterHand:
				GameObject boosterHandPopUp =(GameObject) Instantiate(Panelprefab[14]);
			
                break;
            case PopupPanel.boosterBomb:
				GameObject boosterBombPopUp = (GameObject) Instantiate(Panelprefab[15]);
                break;
            case PopupPanel.rewardPanel:
				GameObject RewardPopUp = (GameObject) Instantiate(Panelprefab[16]);
                break;

            case PopupPanel.step1:
				GameObject step1 = (GameObject) Instantiate(Panelprefab[17]);
                break;
				
            case PopupPanel.step2:
				GameObject step2 = (GameObject) Instantiate(Panelprefab[18]);
                break;
            case PopupPanel.step1com:
				GameObject step1com = (GameObject) Instantiate(Panelprefab[19]);
                break;
            case PopupPanel.step2com:
			GameObject step2com = (GameObject)Instantiate(Panelprefab[20]);
                break;
            case PopupPanel.rateKind2:
				GameObject rateKind2 = (GameObject) Instantiate(Panelprefab[21]);
                break;
            case PopupPanel.announce:
                GameObject announce = (GameObject) Instantiate(Panelprefab[22]);
                break;
            case PopupPanel.signInPlay:
                GameObject  signInPlay = (GameObject) Instantiate(Panelprefab[23]);
                break;
            case PopupPanel.watchvideodiamond:
				GameObject watchVideoDiamond = (GameObject) Instantiate(Panelprefab[24]);
                break;
            case PopupPanel.succOneLive:
				GameObject succOneLive = (GameObject) Instantiate(Panelprefab[25]);
                break;
            case PopupPanel.succOneDiamond:
				GameObject succOneDiamond = (GameObject) Instantiate(Panelprefab[26]);
                break;
            case PopupPanel.competetorPanle:
				GameObject competetorPanle = (GameObject) Instantiate(Panelprefab[27]);
                break;
			case PopupPanel.boosterPurcase:
				GameObject boosterPurchase = (GameObject) Instantiate(Panelprefab[28]);
				break;
			case PopupPanel.oopsfailedForm:
				GameObject oopsFailedPopup = (GameObject) Instantiate(Panelprefab[29]);
				break;

			case PopupPanel.succsubmited:
				GameObject succform = (GameObject) Instantiate(Panelprefab[30]);
				break;
			case PopupPanel.loadingAds:
			
				GameObject loadingAds = (GameObject) Instantiate(Panelprefab[31]);
				break;
			case PopupPanel.succReward2Diamonds:
				GameObject rew2Popup = (GameObject) Instantiate(Panelprefab[32]);
				break;	
			case PopupPanel.succTwoDiamond:
				GameObject popup2 = (GameObject) Instantiate(Panelprefab[33]);
				break;	
			case PopupPanel.subscribewithfb:
				GameObject popupFB = (GameObject) Instantiate(Panelprefab[34]);
				break;	
			case PopupPanel.succReward50Diamonds:
				GameObject pop50Diamond = (GameObject) Instantiate(Panelprefab[35]);
				break;	
			default:
			case PopupPanel.none:
                break;
        }


    }
    void Start()
    {
        instance = this;

    }
    // Update is called once per frame
    void Update()
    {

    }
}
