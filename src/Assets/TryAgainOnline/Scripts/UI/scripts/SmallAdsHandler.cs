/*
 * Persistent singleton that downloads an XML config when it starts. From the config it picks a
 * cross-promotion banner, reads share-image, winner and day values, and pushes them into
 * StaticHolder and DataHelper. It then downloads the share image and, when allowed, the banner
 * texture. After startup, ResetAds downloads the config again about once a minute, but repeats
 * only the banner selection. Each frame it handles clicks on the close button and the banner.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Xml;
using UnityEngine.UI;


public class SmallAdsHandler : MonoBehaviour {
	
	
	public Texture2D _downloadedTexture;
	public GameObject whatsAppshareImage;



	XmlNode node1;
	XmlNode node2;
	string mgName1;
	string appId1;
	string shouldShowS;
	public string packageId;
	string comId;
	string comMarketLink="market://details?id=";
	string comImageLink = "https://sites.google.com/a/quavilia.com/quavilia/allurl-mg/";
	string additionBrName;
	string shouldUse;
	string randId1;
	string randId2;
	string randId3;
	string randId4;
	/// <summary>
	/// Set in Awake so other scripts can reach it before Start's download finishes.
	/// </summary>
	public static SmallAdsHandler instance;
	public string _urlMG;
	public GameObject smallBannerTexture;

	/// <summary>
	/// Reference layout size: GuiTextureSizer scales sizes given for 1280x800 to the current
	/// screen.
	/// </summary>
	float buildTexPageWidth = 1280f;
	float buildTexPageHeight = 800f;
	public GUITexture closeGui;

	void Awake(){
		instance = this;
	}
	
	
	/// <summary>
	/// Start is a coroutine, so yield return www suspends it until the download ends, successfully
	/// or not.
	/// </summary>
	IEnumerator Start(){

		 GuiTextureSizer (closeGui,55f,55f);
		DontDestroyOnLoad(transform.gameObject);
		string url =
			"http://galrotor.com/mobilegames/datagames/candyfarm.xml";   // this should the url of your xml file

		WWW www = new WWW (url);


		yield return www;

		if (www.error == null) {
			XmlDocument xmlDoc = new XmlDocument (); // xmlDoc is the new xml document.
			// With no resolver, external DTDs and entities are not fetched while parsing.
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml (www.text); // load the file.
			// Every attribute read here must be present. GetNamedItem returns null for a missing
			// attribute, and reading Value then throws, which ends this coroutine before ResetAds
			// is started.
			node1 = xmlDoc.SelectNodes ("GameName/bannerAdToShow")[0];
			mgName1 = node1.Attributes.GetNamedItem ("appName").Value;
			appId1 = node1.Attributes.GetNamedItem ("appId").Value;
			comId = node1.Attributes.GetNamedItem ("comId").Value;
			shouldUse = node1.Attributes.GetNamedItem ("shouldUse").Value;

			// Only the exact string "true" swaps appId1 and comId for one of the numbered
			// alternates.
			if(shouldUse=="true"){
				TakeRandomId();
			}

			node2 = xmlDoc.SelectNodes ("GameName/moregames")[0];
			shouldShowS = node2.Attributes.GetNamedItem ("shouldShow").Value;

			string days = node2.Attributes.GetNamedItem ("anounceDay").Value;
			string anounceMonth = node2.Attributes.GetNamedItem ("anounceMonth").Value;
			string lastmonthDay = node2.Attributes.GetNamedItem ("anounceLastDayofMonth").Value;
			string iswinnerannounce = node2.Attributes.GetNamedItem ("isWinneranounce").Value;


			string whatsappsImagename = node2.Attributes.GetNamedItem ("whatsappimagename").Value;
			string whatsappShortUrl = node2.Attributes.GetNamedItem ("shorturlWA").Value;

			string thirdWinner = node2.Attributes.GetNamedItem ("thirdwinner").Value;
			string secondWinner = node2.Attributes.GetNamedItem ("secoundwinner").Value;
			string firstWinner = node2.Attributes.GetNamedItem ("firstwinner").Value;
			additionBrName = node2.Attributes.GetNamedItem ("additionBrName").Value;

			StartCoroutine (LoadTextureWhatApp(whatsAppshareImage,comImageLink + whatsappsImagename + ".jpg"));

			StaticHolder.whatsApp_url=whatsappShortUrl;

			StaticHolder.thirdWinner = thirdWinner;
			StaticHolder.firstWinner = firstWinner;
			StaticHolder.secoundWinner = secondWinner;
			DataHelper.winnerAnounce = iswinnerannounce;
			// int.Parse throws on a non-numeric day or month attribute.
			DataHelper.SetGiftDaysLeft (int.Parse (days), int.Parse (anounceMonth),int.Parse(lastmonthDay));
			DataHelper.SetServerDays (int.Parse (days), int.Parse (anounceMonth),int.Parse(lastmonthDay));
			// The banner is fetched only when it promotes an app other than packageId and
			// shouldShow is exactly "true".
			if (appId1 != packageId && shouldShowS == "true") {
				StartCoroutine(LoadTexture (smallBannerTexture, comImageLink + appId1 + "Banner" + additionBrName + ".jpg"));

			}
			
		} else {

			// Offline path. GetInt returns 0 when the key was never stored, so a first run with no
			// connection uses 31, 12, 31. Otherwise the gift days are rebuilt from the stored
			// server values.
			if (PlayerPrefs.GetInt ("LastMonthOfServerG") == 0) {
				DataHelper.SetServerDays (31, 12, 31);
			} else {
				DataHelper.SetGiftDaysLeft (DataHelper.GetDaysServerG (), DataHelper.GetMonthServerG (), DataHelper.GetLastDayServerG());
			}

		}
		// Started after both the success and the failure branch, so the periodic refresh begins
		// even when the first download fails.
		StartCoroutine (ResetAds ());
		
	}

	/// <summary>
	/// Repeats only the banner part of Start. Winner names, day values and the share image are not
	/// refreshed. It restarts itself at the end, so there is one download per 60 seconds plus
	/// download time, for as long as this object lives.
	/// </summary>
	IEnumerator ResetAds(){
		yield return new WaitForSeconds (60f);

		GuiTextureSizer (closeGui,55f,55f);
		DontDestroyOnLoad(transform.gameObject);
		string url =
			"http://galrotor.com/mobilegames/datagames/candyfarm.xml";   // this should the url of your xml file

		WWW www = new WWW (url);


		yield return www;

		if (www.error == null) {
			XmlDocument xmlDoc = new XmlDocument (); // xmlDoc is the new xml document.
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml (www.text); // load the file.
			node1 = xmlDoc.SelectNodes ("GameName/bannerAdToShow")[0];
			mgName1 = node1.Attributes.GetNamedItem ("appName").Value;
			appId1 = node1.Attributes.GetNamedItem ("appId").Value;
			comId = node1.Attributes.GetNamedItem ("comId").Value;
			shouldUse = node1.Attributes.GetNamedItem ("shouldUse").Value;

			if(shouldUse=="true"){
				TakeRandomId();
			}

			node2 = xmlDoc.SelectNodes ("GameName/moregames")[0];
			shouldShowS = node2.Attributes.GetNamedItem ("shouldShow").Value;
			
			if (appId1 != packageId && shouldShowS == "true") {
				StartCoroutine(LoadTexture (smallBannerTexture, comImageLink + appId1 + "Banner" + additionBrName + ".jpg"));
				
			}
			
		} 
		StartCoroutine (ResetAds ());
	}

	void TakeRandomId(){

		// The integer overload of Random.Range excludes the upper bound, so randomIndex is between
		// 1 and 8.
		int randomIndex = UnityEngine.Random.Range (1, 9);
		switch (randomIndex) {
		case 1:
			appId1 = node1.Attributes.GetNamedItem ("appId1").Value;
			comId = node1.Attributes.GetNamedItem ("comId1").Value;
			break;
		case 2:
			appId1 = node1.Attributes.GetNamedItem ("appId2").Value;
			comId = node1.Attributes.GetNamedItem ("comId2").Value;
			break;
		case 3:
			appId1 = node1.Attributes.GetNamedItem ("appId3").Value;
			comId = node1.Attributes.GetNamedItem ("comId3").Value;
			break;
		case 4:
			appId1 = node1.Attributes.GetNamedItem ("appId4").Value;
			comId = node1.Attributes.GetNamedItem ("comId4").Value;
			break;
		case 5:
			appId1 = node1.Attributes.GetNamedItem ("appId5").Value;
			comId = node1.Attributes.GetNamedItem ("comId5").Value;
			break;
		case 6:
			appId1 = node1.Attributes.GetNamedItem ("appId6").Value;
			comId = node1.Attributes.GetNamedItem ("comId6").Value;
			break;
		case 7:
			appId1 = node1.Attributes.GetNamedItem ("appId7").Value;
			comId = node1.Attributes.GetNamedItem ("comId7").Value;
			break;
		case 8:
			appId1 = node1.Attributes.GetNamedItem ("appId8").Value;
			comId = node1.Attributes.GetNamedItem ("comId8").Value;
			break;

		default:
			appId1 = node1.Attributes.GetNamedItem ("appId1").Value;
			comId = node1.Attributes.GetNamedItem ("comId1").Value;
			break;
		}






	}

	void ShowAd(){
		// A GUITexture's position is in viewport units (0 to 1), so this puts the banner near the
		// right middle of the screen. CloseIn slides it to x -2, off screen, 15 seconds later.
		iTween.MoveTo (transform.gameObject, iTween.Hash ("x", 0.78f, "y", 0.44f, "time", 0.55, "delay", 0.1, "easetype", "spring"));


		StartCoroutine (CloseIn ());
	}



	IEnumerator CloseIn(){

		yield return new WaitForSeconds (15f);
		iTween.MoveTo (transform.gameObject, iTween.Hash ("x", -2, "time", 0.55, "delay", 0.1, "easetype", "spring"));
	}

	/// <summary>
	/// The share image is sized to 300x300 reference pixels. Unlike LoadTexture, it does not show
	/// the close button.
	/// </summary>
	IEnumerator LoadTextureWhatApp(GameObject texturename, string imglink){
		WWW www2 = new WWW (imglink);
		yield return www2;
		if (www2.error == null) {
			DontDestroyOnLoad (texturename);
			GuiTextureSizer (texturename.GetComponent<GUITexture> (), 300, 300);
			texturename.GetComponent<GUITexture> ().texture = www2.texture;

			_downloadedTexture = www2.texture;
		}
	}
	
	IEnumerator LoadTexture(GameObject texturename, string imglink){
		WWW www2 = new WWW (imglink);
		yield return www2;
		if (www2.error == null) {
			DontDestroyOnLoad (texturename);
			// Sizes smallBannerTexture rather than the texturename argument. The close button
			// appears only once a banner has downloaded.
			GuiTextureSizer (smallBannerTexture.GetComponent<GUITexture> (), 300, 300);
			closeGui.gameObject.SetActive (true);
			texturename.GetComponent<GUITexture> ().texture = www2.texture;
			
			_downloadedTexture = www2.texture;
			
	


		}
		
	}

	void GuiTextureSizer(GUITexture guitextureName,float textureWidth,float textureHeight){
		// For example, a 1920x1080 screen turns 55x55 into 82.5 by 74.25 pixels: 1920*55/1280 and
		// 1080*55/800.
		guitextureName.pixelInset = new Rect(0,0,(Screen.width)*(textureWidth/buildTexPageWidth), (Screen.height)*(textureHeight/buildTexPageHeight));
	}


	void Update () {
		// Clicks are ignored while the more-games screen is shown.
		if (!MoreGameAction.ismoreGameShowing) {
			ButtonClick ();
		}
		
	}
	
	void OnLevelWasLoaded(int level){
		
		// Any scene other than "TryAgain" slides the banner off screen.
		if (Application.loadedLevelName != "TryAgain") {
			
			iTween.MoveTo (transform.gameObject, iTween.Hash ("x", -2, "time", 0.55, "delay", 0.1, "easetype", "spring"));
			
			
		}
	}

	public void OpenMG(){
		// The store link is the market prefix followed by comId and appId1 joined directly.
		Application.OpenURL (comMarketLink + comId + appId1);
	}
	
	void ButtonClick(){
		
		

		
		
		if (closeGui.GetScreenRect().Contains(Input.mousePosition)) {
			if(Input.GetMouseButtonDown(0)){
				if(closeGui.gameObject.activeInHierarchy){
					iTween.MoveTo (transform.gameObject, iTween.Hash ("x", -2, "time", 0.55, "delay", 0.1, "easetype", "spring"));
				}
			}
		}
		// The close button takes priority, so a click opens the store only when the pointer is on
		// the banner and not over the close button.
		if(!closeGui.GetScreenRect().Contains(Input.mousePosition)){
			if (smallBannerTexture.GetComponent<GUITexture> ().GetScreenRect().Contains(Input.mousePosition)) {
				if(Input.GetMouseButtonDown(0)){
					if(smallBannerTexture.GetComponent<GUITexture>().gameObject.activeInHierarchy){
						
						Application.OpenURL (comMarketLink + comId + appId1);
					}
				}
			}
		}
		
		
	}
}
