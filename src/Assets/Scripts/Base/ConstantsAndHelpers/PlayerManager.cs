/*
 * MonoBehaviour singleton that survives scene loads and drives the player's account through
 * coroutines that post WWWForm requests to a PHP backend and read plain-text replies. LoadGame
 * starts the main flow: a connection check, then an existence check, then either loading stars,
 * profile fields, rank, competitors and the top-ten list, or creating the account and re-running
 * the flow. Coroutines report through shared fields such as isPlayerConnected and isPlayerExist,
 * which the caller reads right after its yield return. Replies are semicolon-separated records
 * whose fields are parsed with DataHelper.GetDataValue, and results are persisted to PlayerPrefs
 * through DataHelper.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;


public class PlayerManager : MonoBehaviour
{

	/// <summary>
	/// Assigned in Awake, so the most recently awoken PlayerManager is the one returned.
	/// </summary>
	public static PlayerManager instance;

	//Player Fields

	public string name;
	public string email;
	public string location;
	public string noOflevelPlayed;
	public string rank;
	public string diamonds;
	public string giftscards;
	public string avatar_url;
	public string nikename;
	public string subscribe;
	public string fbid;
	public Text detailText;


	/// <summary>
	/// Set by CheckPlayerExistance and read by CheckAndLoadPlayerFields straight after it
	/// completes.
	/// </summary>
	bool isPlayerExist = false;
	/// <summary>
	/// Written by several coroutines, so its value reflects whichever request finished last.
	/// </summary>
	public bool isPlayerConnected = false;
	public bool isNikeExist = false;
	public bool isWinnerExist = false;

	/// <summary>
	/// Set after a successful insert so that the re-run of CheckAndLoadPlayerFields takes the
	/// branch that uploads local guest progress instead of downloading.
	/// </summary>
	bool isCreatedUser = false;

	/// <summary>
	/// Count of non-negative level entries filled by UserLoadLevelStars and read by
	/// LoadTop10Player; it is reset before and after each use.
	/// </summary>
	int forTopLastLevelNumber = 0;
    public string competitor1;
    public string competitor2;
    public bool showTopPlayer;
	private string playernikeNamedatalink = "https://api.candyfarm.example/mobilegames/candyfarmphp/checknikeuser.php";
	private string playerdatalink = "https://api.candyfarm.example/mobilegames/candyfarmphp/loaduser.php";
	private string playerLevellink = "https://api.candyfarm.example/mobilegames/candyfarmphp/loadplayerlevel.php";
    private string playerUserLevellink = "https://api.candyfarm.example/mobilegames/candyfarmphp/loaduserplayerlevel.php";
	private string playercreatlink = "https://api.candyfarm.example/mobilegames/candyfarmphp/insertuser.php";
	private string playerImpUpdatelink = "https://api.candyfarm.example/mobilegames/candyfarmphp/updateldg.php";
	private string playerRanklink = "https://api.candyfarm.example/mobilegames/candyfarmphp/loadrank.php";
	private string currentCompetitorlink = "https://api.candyfarm.example/mobilegames/candyfarmphp/curntcompetor.php";
	private string winnerdatalink = "https://api.candyfarm.example/mobilegames/candyfarmphp/loadwinner.php";
	private string winnercreatlink = "https://api.candyfarm.example/mobilegames/candyfarmphp/insertwinner.php";
	private string top10link = "https://api.candyfarm.example/mobilegames/candyfarmphp/top10user.php";

	private string mailFormLink = "https://api.candyfarm.example/mobilegames/candyfarmphp/maildetail.php";
    private string fbidLink = "https://api.candyfarm.example/mobilegames/candyfarmphp/loadfbid.php";
    private string fbidUpdateLink = "https://api.candyfarm.example/mobilegames/candyfarmphp/updatefbid.php";
	/// <summary>
	/// One texture per top-list position; LoadProfilePic discards pictures for positions 10 and
	/// above.
	/// </summary>
	public Texture2D[] usersProfilePic = new Texture2D[10];
	/// <summary>
	/// Static, so the list is shared across instances and scenes; LoadTop10Player clears it before
	/// refilling.
	/// </summary>
	public static List<Competitors> competitorsList = new List<Competitors>();

	/// <summary>
	/// DontDestroyOnLoad keeps this object, and any coroutines running on it, alive through the
	/// scene changes done by LoadScene.
	/// </summary>
	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(gameObject);
		gameObject.name = "PlayerManager";
	}

	// Use this for initialization
	void Start()
	{

	}

	public void LoadGame()
	{
		StartCoroutine(CheckAndLoadPlayerFields());
	}
	public void SignIn()
	{
		FindObjectOfType<JGameServices>().SignIn();
	}

	/// <summary>
	/// When the previous player was not Guest, resets the stored stars of levels 2 to 255 to -1.
	/// The loop skips i = 0, so level 1 keeps its value, and i from 1 to 254 maps to levels 2 to
	/// 255.
	/// </summary>
	public void LoadGuestStuff()
	{
		

		string previousName = PlayerPrefs.GetString("PName");
		
		
		
			if (previousName != "Guest")
			{
				for (int i = 0; i < 255; i++)
				{

					if (i != 0)
					{
						DataHelper.SavePrefForStars(i + 1, -1);
					}
				}

			}


		
		PlayerPrefs.SetString("PName","Guest");
	}

	public void GetDetail()
	{
		detailText.text = FindObjectOfType<JGameServices>().GetDetail();
	}

	// Update is called once per frame
	void Update()
	{

	}

	public bool IsPlayerExist
	{
		get
		{
			return isPlayerExist;
		}
	}

	public IEnumerator CheckIsPlayerConnectedToServer()
	{

		WWWForm form = new WWWForm();
		form.AddField("currentuserPost", name);
		WWW www = new WWW(playerdatalink, form);

		yield return www;
		string error = www.error;

		if (!string.IsNullOrEmpty(error))
		{
			isPlayerConnected = false;
			Debug.Log("Cannot Connect With Player may be internet problem");
			if (Application.loadedLevelName == "Menu")
			{
				FindObjectOfType<PopupManager>().LoadPopUp(PopupManager.PopupPanel.cloudPopUp);
				StartCoroutine(LoadScene("LevelSelection"));
			}

		}
		else
		{
			isPlayerConnected = true;



		}
	}

	/// <summary>
	/// Checks the player nike name existance.
	/// </summary>
	/// <returns>The player nike name existance.</returns>
	/// <param name="nikeN">Nike n.</param>
	public IEnumerator CheckPlayerNikeNameExistance(string nikeN)
	{

		// A "0 results" reply sets isNikeExist to false. Any other reply sets it to true only if
		// the text contains the nickname, otherwise the previous value is kept.
		WWWForm form = new WWWForm();
		form.AddField("currentnikePost", nikeN);
		WWW www = new WWW(playernikeNamedatalink, form);

		yield return www;
		isPlayerConnected = true;
		string dataToCheck = www.data;
		Debug.Log(www.data);
		string error = www.error;
		Debug.Log(error);

		if (!string.IsNullOrEmpty(error))
		{
			isPlayerConnected = false;
			Debug.Log("Error Connecting");
		}
		else
		{
			if (dataToCheck == "0 results")
			{
				Debug.Log("No Nike Name is Found");
				isNikeExist = false;

			}
			else
			{
				Debug.Log(dataToCheck);
				if (dataToCheck.Contains(nikeN))
				{
					isNikeExist = true;
				}


			}

		}
	}
	/// <summary>
	/// A "0 results" reply means no winner record yet, so CreateWinner is started without waiting
	/// for it and isWinnerExist becomes false. Any other successful reply sets it to true.
	/// </summary>
	public IEnumerator SaveWinnerData(string winnerName)
	{

		WWWForm form = new WWWForm();
		form.AddField("winnernamePost", winnerName);
		WWW www = new WWW(winnerdatalink, form);

		yield return www;
		isPlayerConnected = true;
		string dataToCheck = www.data;
		Debug.Log(www.data);
		string error = www.error;
		if (!string.IsNullOrEmpty(error))
		{
			isPlayerConnected = false;
		}
		else
		{
			if (dataToCheck == "0 results")
			{
				StartCoroutine(CreateWinner());
				isWinnerExist = false;
			}
			else
			{
				isWinnerExist = true;
			}


		}
	}

	public IEnumerator CheckPlayerExistance()
	{

		WWWForm form = new WWWForm();
		form.AddField("currentuserPost", name);
		WWW www = new WWW(playerdatalink, form);

		yield return www;
		isPlayerConnected = true;
		string dataToCheck = www.data;
		string error = www.error;

		if (!string.IsNullOrEmpty(error))
		{
			Debug.Log("ConnectionLost");
			isPlayerConnected = false;
		}
		else
		{
			// The literal "0 results" is the only reply treated as a missing player; any other
			// body counts as found.
			if (dataToCheck == "0 results")
			{
				isPlayerExist = false;
			}
			else
			{
				isPlayerExist = true;
			}


		}
	}





	/// <summary>
	/// Main sign-in flow. Each step runs in order because later steps read fields set by earlier
	/// ones: name for the lookups, nikename for rank and top ten.
	/// </summary>
	IEnumerator CheckAndLoadPlayerFields()
	{
		yield return CheckIsPlayerConnectedToServer();
		if (!isPlayerConnected)
		{
			yield break;
		}
		
		yield return CheckPlayerExistance();

		if (isPlayerExist)
		{

			string previousName = PlayerPrefs.GetString("PName");


			// When the account differs from the last stored one, server stars replace local ones,
			// except for a guest whose account was just created: there IsFirstAccess is set and
			// local progress is uploaded instead.
			if (name != previousName)
			{
				if (previousName != "Guest" || (previousName == "Guest" && PlayerPrefs.GetInt("IsFirstAccess") > 0))
				{
					yield return StartCoroutine(LoadLevelStars());
				}
				else if (previousName == "Guest" && isCreatedUser)
				{
					PlayerPrefs.SetInt("IsFirstAccess", 1);
					UpdateImpldg();
				}
				else
				{
					yield return StartCoroutine(LoadLevelStars());
					PlayerPrefs.SetInt("IsFirstAccess", 1);
				}
			}
			else
			{
				if (name == previousName)
				{
					yield return StartCoroutine(LoadLevelStars());
				}
			}
			yield return LoadCommonPlayerFields();


			
			// Saved after the common fields are loaded, so the next run compares against the
			// server's name and nickname.
			PlayerPrefs.SetString("PName", name);
			PlayerPrefs.SetString("PNike", nikename);

			yield return StartCoroutine(LoadRank());
            yield return StartCoroutine(LoadCurrentCompetitor());
           
            
			// LoadScene is started without waiting, so the top-ten load continues during the 1.5 s
			// delay and after the scene change, since this object persists.
			FindObjectOfType<PopupManager>().LoadPopUp(PopupManager.PopupPanel.cloudPopUp);
			StartCoroutine(LoadScene("LevelSelection"));
            yield return StartCoroutine(LoadTop10Player());
		}
		else
		{
			// CreateUser re-enters this flow on success, which then finds the new account.
			StartCoroutine(CreateUser());
		}
	}

	/// <summary>
	/// Creates the account with 229 levels at -1 stars, the default diamond and gift counts and the
	/// current nickname and subscribe values. Only the exact reply "succ" counts as success. On any
	/// other reply, action is taken only in the Menu scene.
	/// </summary>
	IEnumerator CreateUser()
	{

		WWWForm form = new WWWForm();
		//You can send name as a variable
		form.AddField("usernamePost", name);
		form.AddField("emailPost", email);
		form.AddField("locationPost", "Null");
		form.AddField("scorePost", 0);
		form.AddField("levelstardetailPost", DataHelper.GetDefaultLevelsDetail());
		form.AddField("diamondsPost", DataHelper.NO_OF_DIAMONDS);
		form.AddField("giftcardsPost", DataHelper.NO_OF_GIFTS_CART);
		form.AddField("avatarurlPost", string.Empty);
		form.AddField("nikenamePost", nikename);
		form.AddField("subscribePost", subscribe);
		WWW www = new WWW(playercreatlink, form);

		yield return www;
		string dataToCheck = www.data;

		if (dataToCheck == "succ")
		{
			isCreatedUser = true;
            Debug.Log("Player Created Successfully");
            if (!string.IsNullOrEmpty(fbid))
            {
                yield return StartCoroutine(UpdateFbId());
            }
			StartCoroutine(CheckAndLoadPlayerFields());

		}
		else if (Application.loadedLevelName == "Menu")
		{
			FindObjectOfType<PopupManager>().LoadPopUp(PopupManager.PopupPanel.cloudPopUp);
			StartCoroutine(LoadScene("LevelSelection"));
		}
	}

	/// <summary>
	/// Posts the winner name, the email from JGameServices, the local time as text and the current
	/// gift count.
	/// </summary>
	IEnumerator CreateWinner()
	{

		WWWForm form = new WWWForm();
		form.AddField("winnernamePost", name);
		form.AddField("emailPost", JGameServices.instance.GetEmailID());
		form.AddField("datePost", DateTime.Now.ToString());
		form.AddField("giftscardsPost", DataHelper.GetCurrentGiftsCards());

		WWW www = new WWW(winnercreatlink, form);




		yield return www;
		string dataToCheck = www.data;

		if (dataToCheck == "succ")
		{

			Debug.Log("Player Created Successfully");

		}
	}

	/// <summary>
	/// Only the first record of the reply is parsed, and it overwrites name and nikename as well as
	/// the other profile fields. The fbid lookup uses the freshly parsed nikename. int.Parse throws
	/// if diamonds or giftscards is not an integer, ending the coroutine before the prefs are
	/// saved.
	/// </summary>
	IEnumerator LoadCommonPlayerFields()
	{
		WWWForm form = new WWWForm();
		form.AddField("currentuserPost", name);
		WWW www = new WWW(playerdatalink, form);
		yield return www;
		string result = www.data;
		if (!string.IsNullOrEmpty(www.error))
		{
			yield break;
		}
		string[] playerdata = result.Split(';');

		nikename = DataHelper.GetDataValue(playerdata[0], "Nike:");
		name = DataHelper.GetDataValue(playerdata[0], "Name:");
		email = DataHelper.GetDataValue(playerdata[0], "Email:");
		location = DataHelper.GetDataValue(playerdata[0], "location:");
		noOflevelPlayed = DataHelper.GetDataValue(playerdata[0], "score:");
		diamonds = DataHelper.GetDataValue(playerdata[0], "diamonds:");
		giftscards = DataHelper.GetDataValue(playerdata[0], "giftcards:");
		avatar_url = DataHelper.GetDataValue(playerdata[0], "avatarurl:");
		subscribe = DataHelper.GetDataValue(playerdata[0], "subscribe:");
        yield return StartCoroutine(LoadFbId(nikename));
		DataHelper.SaveDiamondsAndGifts(int.Parse(diamonds), int.Parse(giftscards));



	}
    /// <summary>
    /// The whole reply body is taken as the Facebook id, then the profile picture load is handed to
    /// JFacebook.instance.
    /// </summary>
    public IEnumerator LoadFbId(string _name)
    {
        WWWForm form = new WWWForm();
        form.AddField("currentuserPost", _name);
        WWW www = new WWW(fbidLink, form);
        yield return www;
        string result = www.data;
        if (!string.IsNullOrEmpty(www.error))
        {
            yield break;
        }
        fbid = result;
        StartCoroutine(JFacebook.instance.LoadProfilePic(fbid));

    }
	/// <summary>
	/// Downloads the local player's level string and writes record i as the stars of level i + 1.
	/// The last split element is skipped because the string ends with ';'.
	/// </summary>
	IEnumerator LoadLevelStars()
	{

		WWWForm form = new WWWForm();
		form.AddField("currentuserPost", name);
		WWW www = new WWW(playerLevellink, form);
		yield return www;
		string levelstext = www.data;
		if (!string.IsNullOrEmpty(www.error))
		{
			yield break;
		}
		string[] tabledata = levelstext.Split(';');
		int noOfGift = 0;
		for (int i = 0; i < tabledata.Length; i++)
		{
			if (tabledata[i].Length > 0 && i < (tabledata.Length - 1))
			{
				string levelStarNo = DataHelper.GetDataValue(tabledata[i], "l" + i + ":");
				// Trimming examples: "l5:2|" gives ":2" before this step and "2" after it.
				// "l10:3|" gives "0:3" before it, ":3" after it and "3" after the colon trim
				// below.
				levelStarNo = levelStarNo.Substring(1, levelStarNo.Length - 1);

				if (levelStarNo.Contains(":"))
				{
					levelStarNo = levelStarNo.Substring(1, levelStarNo.Length - 1);
				}
				if (int.Parse(levelStarNo) >= 0)
				{
					// Overwritten for every non-negative entry, so it ends at the highest such
					// level.
					PlayerPrefs.SetInt("Level", i + 1);
				}
				// A value of 4 marks a level whose gift was earned (see CheckToSaveGifts). The
				// final count replaces the stored gift total.
				if (int.Parse(levelStarNo) == 4)
				{
					noOfGift++;
				}

				DataHelper.SavePrefForStars(i + 1, int.Parse(levelStarNo));


			}

		}
		DataHelper.SaveSingleGift(noOfGift);



	}

	/// <summary>
	/// Parses another player's level string the same way as LoadLevelStars. With shouldGo false it
	/// only counts non-negative entries into forTopLastLevelNumber. With true it also writes the
	/// User-prefixed stars, gift count, nickname and rank, then opens UserLevelSelection.
	/// </summary>
	public IEnumerator UserLoadLevelStars(string _name, bool shouldGo)
	{

		WWWForm form = new WWWForm();
		form.AddField("currentuserPost", _name);
		WWW www = new WWW(playerUserLevellink, form);
		yield return www;
		string levelstext = www.data;
		if (!string.IsNullOrEmpty(www.error))
		{
			yield break;
		}
		string[] tabledata = levelstext.Split(';');
		int noOfGift = 0;
		forTopLastLevelNumber = 0;
		for (int i = 0; i < tabledata.Length; i++)
		{
			if (tabledata[i].Length > 0 && i < (tabledata.Length - 1))
			{
				string levelStarNo = DataHelper.GetDataValue(tabledata[i], "l" + i + ":");
				levelStarNo = levelStarNo.Substring(1, levelStarNo.Length - 1);

				if (levelStarNo.Contains(":"))
				{
					levelStarNo = levelStarNo.Substring(1, levelStarNo.Length - 1);
				}


				if (int.Parse(levelStarNo) >= 0)
				{
					forTopLastLevelNumber++;
				}

				if (int.Parse(levelStarNo) == 4)
				{
					noOfGift++;
				}

				if (shouldGo)
				{
					DataHelper.SaveUserPrefForStars(i + 1, int.Parse(levelStarNo));
				}



			}

		}
		if (shouldGo)
		{
			DataHelper.SaveUserSigleGift(noOfGift);
			DataHelper.SaveUserNikeName(_name);
			yield return StartCoroutine(UserLoadRank(_name));
			FindObjectOfType<PopupManager>().LoadPopUp(PopupManager.PopupPanel.cloudPopUp);
			StartCoroutine(LoadScene("UserLevelSelection"));
		}

	}


	/// <summary>
	/// Stores the raw reply body as the rank text and keeps the previous rank on a network error.
	/// </summary>
	IEnumerator LoadRank()
	{
		WWWForm form = new WWWForm();
		form.AddField("currentuserPost", nikename);
		WWW www = new WWW(playerRanklink, form);
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			yield break;
		}
		rank = www.data;
	}
	public IEnumerator UserLoadRank(string _name)
	{
		WWWForm form = new WWWForm();
		form.AddField("currentuserPost", _name);
		WWW www = new WWW(playerRanklink, form);
		yield return www;
		int userRank;
		// If the reply is not an integer, TryParse leaves userRank at 0 and 0 is saved.
		int.TryParse(www.data, out userRank);
		DataHelper.SaveUserRank(userRank);
	}

    public IEnumerator LoadCurrentCompetitor()
    {
        WWWForm form = new WWWForm();
        form.AddField("currentuserPost", name);
        WWW www = new WWW(currentCompetitorlink, form);
        yield return www;
		string competitordata = www.data;
		if (!string.IsNullOrEmpty(www.error))
		{
			yield break;
		}
		// Only records 0 and 1 are used, as the two competitor names. Empty records leave the
		// earlier values in place.
		string[] tabledata = competitordata.Split(';');
		for (int i = 0; i < tabledata.Length; i++)
		{
			if (tabledata[i].Length > 0)
			{
				string Comname = DataHelper.GetDataValue(tabledata[i], "Name:");
				if (i == 0)
				{
					competitor1 = Comname;
				}
				if (i == 1)
				{
					competitor2 = Comname;
				}
			}
		}
    }

	/// <summary>
	/// Rebuilds the top-ten list. The list is cleared before the error check, so a failed request
	/// leaves it empty.
	/// </summary>
	IEnumerator LoadTop10Player()
	{
		WWWForm form = new WWWForm();
		form.AddField("currentuserPost",nikename);
		WWW www = new WWW(top10link, form);
		yield return www;

		if(competitorsList.Count > 0)
		{
			competitorsList.Clear();
		}
		string competitordata = www.data;
		if (!string.IsNullOrEmpty(www.error))
		{
			Debug.Log(www.error);
			yield break;
		}
		string[] tabledata = competitordata.Split(';');

		bool isFoundPlayer = false;
		for (int i = 0; i < tabledata.Length; i++)
		{
			if (tabledata[i].Length> 0)
			{
				string _username = DataHelper.GetDataValue(tabledata[i], "Name:");
				string _userlevel = DataHelper.GetDataValue(tabledata[i], "Level:");
				string _fbId = DataHelper.GetDataValue(tabledata[i], "FbId:");
				// Each entry's level string is fetched one after another; the entry's level is its
				// non-negative entry count plus one, e.g. 12 played levels give 13.
				yield return StartCoroutine(UserLoadLevelStars(_username,false));

				Competitors competusers = new Competitors(_username, (forTopLastLevelNumber + 1), _fbId,i);
				forTopLastLevelNumber = 0;
				competitorsList.Add(competusers);
				isFoundPlayer = true;
			}
		
		}

		if (isFoundPlayer)
		{
			// Pictures are loaded in sequence, each into the slot matching its list position.
			for (int i = 0; i < competitorsList.Count; i++)
			{
				yield return LoadProfilePic(competitorsList[i].fbId,i);
			}

			showTopPlayer = true;
		}

        // The scroller is positioned only when it exists in the current scene.
        if (ScrollerController.instance)
        {
            ScrollerController.instance.PositionTheTop10Competitors();
        }
		
	}

	/// <summary>
	/// Fetches a square Facebook profile picture for the id; an empty id leaves the slot unchanged.
	/// </summary>
	public IEnumerator LoadProfilePic(string id, int i)
	{
		if (string.IsNullOrEmpty(id))
		{
			yield break;
		}
		WWW www = new WWW("http://graph.facebook.com/" + id + "/picture?type=square");
		yield return www;
		if (i < usersProfilePic.Length)
		{
			usersProfilePic[i] = www.texture;
		}

	}



	public void CheckAndSaveGiftCard(int levelNo)
	{
		StartCoroutine(CheckToSaveGifts(levelNo));
	}
	public void UpdateImpldg()
	{
		StartCoroutine(UpdateImpStates());
	}

	public void CheckCurrentWinner()
	{

	}


	public IEnumerator MailTheForm(string _name, string phone, string address1, string address2, string address3, string landmark, string city, string state)
	{

		WWWForm form = new WWWForm();
		Debug.Log(name);
		form.AddField("namePost", _name);
		form.AddField("phonePost", phone);
		form.AddField("emailPost", email);
		form.AddField("SubjectPost", "candy farm Form submit");
		form.AddField("address1Post", address1);
		form.AddField("address2Post", address2);
		form.AddField("address3Post", address3);
		form.AddField("landmarkPost", landmark);
		form.AddField("cityPost", city);
		form.AddField("statePost", state);

		WWW www = new WWW(mailFormLink, form);

		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			Debug.Log(www.error);
			FindObjectOfType<SubmitForm>().OnFailed();
			yield break;
		}
		FindObjectOfType<SubmitForm>().OnSuccessful();
	}

	/// <summary>
	/// Awards a gift only after the connection check passes: the level's stars become 4, the gift
	/// count goes up by one and "Gift" is appended to StaticHolder.kindOfReward. Only non-guest
	/// players upload the change.
	/// </summary>
	IEnumerator CheckToSaveGifts(int levelNo)
	{
		yield return CheckIsPlayerConnectedToServer();
		if (isPlayerConnected)
		{
			StaticHolder.kindOfReward += "Gift";
			PlayerPrefs.SetInt("NoOfStarForLevel"+levelNo+string.Empty, 4);
			DataHelper.SaveSingleGift(DataHelper.GetCurrentGiftsCards() + 1);
			string previousName = PlayerPrefs.GetString("PName");
			if (previousName != "Guest")
			{
				UpdateImpldg();
			}
		}
		else
		{
			Debug.Log("You cannot get the key because you not connect to internet");
		}

	}

    IEnumerator UpdateFbId()
	{
		WWWForm form = new WWWForm();
		Debug.Log(name);
		form.AddField("currentuserPost", name);
        form.AddField("fbidPost", fbid);
        WWW www = new WWW(fbidUpdateLink, form);
		yield return www;
		if (www.data == "succ")
			{
				Debug.Log("Successfully Updated");
			}
			else
			{
				Debug.Log("Error While Saving Data");
			}


	}


	/// <summary>
	/// GetCurrentLevelsDetail must be called before GetNoOfStarCollected, because it recomputes and
	/// saves the star total that the later fields read. At 150 or more stars the winner check is
	/// started in parallel with the upload.
	/// </summary>
	IEnumerator UpdateImpStates()
	{
		WWWForm form = new WWWForm();
		Debug.Log(name);
		form.AddField("currentuserPost", name);
		form.AddField("levelstardetailPost", DataHelper.GetCurrentLevelsDetail());

		form.AddField("diamondsPost", DataHelper.GetCurrentDiamonds());
		form.AddField("giftcardsPost", DataHelper.GetCurrentGiftsCards());
		form.AddField("scorePost", DataHelper.GetNoOfStarCollected());

		int noOfStar = DataHelper.GetNoOfStarCollected();
		if (noOfStar >= 150)
		{
			StartCoroutine(SaveWinnerData(name));
		}
		Debug.Log("No of Star collected" + DataHelper.GetNoOfStarCollected());

		WWW www = new WWW(playerImpUpdatelink, form);

		yield return www;

		if (www.data == "succ")
		{
			Debug.Log("Successfully Updated");
		}
		else
		{
			Debug.Log("Error While Saving Data");
		}
	}

	IEnumerator UpdateDiamonds()
	{
		yield return new WaitForSeconds(0f);
	}

	IEnumerator UpdateGiftCarts()
	{
		yield return new WaitForSeconds(0f);
	}

	/// <summary>
	/// The 1.5 s delay leaves the popup shown before Application.LoadLevel switches scenes.
	/// </summary>
	IEnumerator LoadScene(string sceneName)
	{
		yield return new WaitForSeconds(1.5f);
		Application.LoadLevel(sceneName);
	}




}
