using UnityEngine;
using System.Collections;
using System.Xml;
using UnityEngine.UI;

/// <summary>
/// Reads ad placement settings at startup, preloads each ad network, and routes the game's LoadAd
/// and ShowAd calls by network code to same-named methods on this object with SendMessage.
/// </summary>
public class JAdController : MonoBehaviour {
	
	JGoogleDll jgoogleDll;
	JGoogleAnalytics jGoogleAnalytics;
	ChartboostExample  jChartBoost;
	JAdColony jAdColony;
	JGplusCaller jGplusCaller;
	JNotificationNative jNotificationNative;

	/// <summary>
	/// Holds the ten attributes read from the ads node; slot 6 is the AdColony flag, slots 7 and 8
	/// are AdMob and AdColony cooldowns, and slot 9 is the upgrade-page network.
	/// </summary>
	string[] nodeVal = new string[10];
	XmlNode node1;
	/// <summary>
	/// Each placement field holds a network code that names a message target: LoadAd sends the code
	/// itself and ShowAd sends "Show" plus the code.
	/// </summary>
	private string menu,levelsel,levelcom,levelfail,levelpas,gamewin, upgradepage, shouldShowAdcolony;
	
	/// <summary>
	/// previousTime is shared by Showad, Showadc and ShowChartBoost, so a show through any of them
	/// restarts the AdMob and AdColony cooldowns together.
	/// </summary>
	float currentTime , previousTime, previousTimec,previousTimeu, previousTimeamz;
	int timeToLoad = 40 , timeToC = 10,timeToU = 10, timeToAmz = 10, timeToLoadAdc = 5;
	string [] nodeTime = new string[4];

	private static readonly string[] adNetworks = { "c", "u", "amz", "ad", "adc", "0" };

	/// <summary>
	/// A value outside adNetworks falls back; for example, "xyz" for levelfail becomes "u". "0"
	/// passes, and ShowAd then sends "Show0", which does nothing.
	/// </summary>
	private static string AdNetworkOrDefault(string value, string fallback)
	{
		return System.Array.IndexOf(adNetworks, value) >= 0 ? value : fallback;
	}

	/// <summary>
	/// Runs as a coroutine so the game keeps running while the remote config downloads; a download
	/// error switches to built-in defaults.
	/// </summary>
	IEnumerator Start()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		jGoogleAnalytics = GetComponent<JGoogleAnalytics>();
		jgoogleDll = GetComponent<JGoogleDll>();
		jChartBoost= GetComponent<ChartboostExample>();
		jAdColony  =  GetComponent<JAdColony>();
		jGplusCaller=GetComponent<JGplusCaller>();
		jNotificationNative = GetComponent<JNotificationNative>();
		DontDestroyOnLoad(gameObject);

		string url = "http://games.example/mobilegames/datagames/candyfarm.xml";
		WWW www = new WWW(url);
		yield return www;
		if (www.error == null) {
			previousTime = Time.time;
			previousTimec = Time.time;
			previousTimeu = Time.time;
			#region XML Parsing
			XmlDocument xmlDoc = new XmlDocument();
			// With a null resolver, external DTDs and entities in the downloaded XML are not
			// fetched.
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml(www.text);
			// A missing attribute throws at .Value, and a non-numeric time throws in int.Parse;
			// either one ends this coroutine before SetAdsSequenceVal, so no ads are set up.
			node1 = xmlDoc.SelectNodes("GameName/ads")[0];
			nodeVal[0] = node1.Attributes.GetNamedItem("menu").Value;
			nodeVal[1] = node1.Attributes.GetNamedItem("levelsel").Value;
			nodeVal[2] = node1.Attributes.GetNamedItem("levelcom").Value;
			nodeVal[3] = node1.Attributes.GetNamedItem("levelfail").Value;
			nodeVal[4] = node1.Attributes.GetNamedItem("levelpas").Value;
			nodeVal[5] = node1.Attributes.GetNamedItem("gamewin").Value;
			nodeVal[6] = node1.Attributes.GetNamedItem("adc").Value;
			nodeVal[7] = node1.Attributes.GetNamedItem("adtime").Value;
			nodeVal[8] = node1.Attributes.GetNamedItem("adctime").Value;
			nodeVal[9] = node1.Attributes.GetNamedItem("upgradepage").Value;

			nodeTime [0] = node1.Attributes.GetNamedItem("ctime").Value;
			nodeTime [1] = node1.Attributes.GetNamedItem("utime").Value;
			nodeTime [2] = node1.Attributes.GetNamedItem("amztime").Value;
			timeToC = int.Parse(nodeTime[0]);
			timeToU = int.Parse(nodeTime[1]);
			timeToAmz = int.Parse(nodeTime[2]);


			timeToLoad = int.Parse(nodeVal[7]);
			timeToLoadAdc = int.Parse(nodeVal[8]);

			#endregion
			SetAdsSequenceVal( nodeVal[0],nodeVal[1],nodeVal[2],nodeVal[3],nodeVal[4],nodeVal[5],nodeVal[6],nodeVal[9] );
		}
		else {
			// The defaults pass "false" for AdColony, so only a downloaded config can enable it.
			SetAdsSequenceVal( "c", "amz", "c", "u", "amz", "c", "false", "c" );
		}
	}

	void SetAdsSequenceVal(string m, string ls, string lc,string lf,string lp,string gw, string adc, string up)
	{
		menu=AdNetworkOrDefault(m, "c");
		levelsel = AdNetworkOrDefault(ls, "amz");
		levelcom = AdNetworkOrDefault(lc, "c");
		levelfail = AdNetworkOrDefault(lf, "u");
		levelpas = AdNetworkOrDefault(lp, "amz");
		gamewin= AdNetworkOrDefault(gw, "c");
		upgradepage=AdNetworkOrDefault(up, "c");
		// The flag is not validated, and only the exact string "true" enables AdColony elsewhere.
		shouldShowAdcolony = adc;
		StartCoroutine(CreatesAds());
	}
	
	/// <summary>
	/// Staggers SDK setup with waits: ChartBoost cache, AdColony, AdMob interstitial and banner,
	/// interstitial load, G+ button, then notifications about 17 seconds in.
	/// </summary>
	IEnumerator CreatesAds()
	{
		yield return new WaitForSeconds(0f);
		if (menu == "c") {
			LoadChartBoost();
		}
		yield return new WaitForSeconds(1f);

		if (shouldShowAdcolony == "true") {
			LoadAdColony( );	
		}
		yield return new WaitForSeconds(2f);

		CreateFullAdmob();
		CreateBanner();
		yield return new WaitForSeconds(2f);

		LoadAdmob();
		yield return new WaitForSeconds(2f);

		jGplusCaller.CreateGPlusButton(13,425);
		yield return new WaitForSeconds(10f);

		jNotificationNative.SetLocalNotification();
		jNotificationNative.TestNotification();
	}

	void menu0()
	{
		
	}

	void Show0()
	{
	}


	/// <summary>
	/// When a placement maps to "c", this sends "c" and runs c(), which caches ChartBoost; "Null"
	/// skips the mapping and loads AdMob through ad().
	/// </summary>
	public void LoadAd(string at)
	{
		// A DisableAds value of 1 or more turns off every placement load.
		if(PlayerPrefs.GetInt ("DisableAds") >= 1)
		{
			return;
		}

		switch(at){
		case "menu":
			Debug.Log (menu +"  adfadfadf");
			SendMessage( menu );
			break;
		case "levelsel":
			SendMessage( levelsel );
			break;
		case "levelcom":
			SendMessage( levelcom);
			break;
		case "levelfail":
			SendMessage( levelfail);
			break;
		case "levelpas":
			SendMessage( levelpas);
			break;
		case "gamewin":
			SendMessage( gamewin);
			break;
		case "upgradepage":
			SendMessage( upgradepage);
			break;
		case "Null":
			SendMessage( "ad");
			break;
			
		}
	}
	
	
	
	/// <summary>
	/// Sends "Show" plus the mapped code, such as "Showu", and DontRequireReceiver makes an
	/// unmatched name a silent no-op.
	/// </summary>
	public void ShowAd(string at)
	{
		if(PlayerPrefs.GetInt ("DisableAds") >= 1)
		{
			return;
		}
		switch(at){
		case "menu":
			Debug.Log("At Menu " + menu);
			SendMessage("Show"+menu , SendMessageOptions.DontRequireReceiver );
			break;
		case "levelsel":
			SendMessage("Show"+ levelsel,  SendMessageOptions.DontRequireReceiver);
			break;
		case "levelcom":
			SendMessage("Show"+levelcom,SendMessageOptions.DontRequireReceiver);
			break;
		case "levelfail":
			SendMessage("Show"+levelfail,SendMessageOptions.DontRequireReceiver);
			break;
		case "levelpas":
			SendMessage("Show"+levelpas, SendMessageOptions.DontRequireReceiver);
			break;
		case "gamewin":
			SendMessage("Show"+gamewin, SendMessageOptions.DontRequireReceiver);
			break;
		case "upgradepage":
			SendMessage("Show"+upgradepage,SendMessageOptions.DontRequireReceiver);
			break;
		}
		
	}
	
	public void AddPushWoosh()
	{
		// The OnTimeAdd flag makes the component get added at most once per install, and only from
		// level 3 onward.
		if(PlayerPrefs.GetInt("Level") >= 3 && PlayerPrefs.GetInt("OnTimeAdd")<=0 )
		{
			transform.gameObject.AddComponent<PushNotificationsAndroid>();
			PlayerPrefs.SetInt("OnTimeAdd",1);
		}
	}
	
	
	void u()
	{
	}
	
	void c()
	{
		
		LoadChartBoost();
	}
	void amz()
	{
	}
	
	void ad() {

			LoadAdmob();

	}
	void adc() {
		if (shouldShowAdcolony == "true") {
			LoadAdColony( );	
		}
	}

	void Showc()
	{
		
		// With timeToC 10 and a last show at 100s, a call at 105s gives 5 and skips, while a call
		// at 111s gives -1, shows the ad and restarts the clock.
		currentTime = timeToC - (Time.time - previousTimec );
		if( currentTime <= 0 )
		{
			ShowChartBoost();
			previousTimec = Time.time;
		}
	}
	
	void Showu()
	{
		currentTime = timeToU - (Time.time - previousTimeu );
		if( currentTime <= 0 )
		{
			if(FindObjectOfType<JUnityAds>())
				FindObjectOfType<JUnityAds>().ShowAd();
			// The clock restarts even when no JUnityAds exists, so the next attempt waits a full
			// interval.
			previousTimeu = Time.time;
		}
		
	}
	void Showamz()
	{
		currentTime = timeToAmz - (Time.time - previousTimeamz );
		if( currentTime <= 0 )
		{
			
			
			previousTimeamz = Time.time;
		}
		
	}

	
	void Showad()
	{
		
		
		currentTime = timeToLoad - (Time.time - previousTime );
		if( currentTime <= 0 )
		{
			
			ShowAdmob();
	
			previousTime = Time.time;
		}
	}

	void Showadc()
	{
		if (shouldShowAdcolony == "true") {	
			// This uses the shared previousTime, so a recent AdMob or ChartBoost show also holds
			// back AdColony.
			currentTime = timeToLoadAdc - (Time.time - previousTime );
			if( currentTime <= 0 )
			{

				ShowAdColony();
				previousTime = Time.time;
			}
		}
	}
	
	void CreateFullAdmob()
	{
		jgoogleDll.StartInterstitialAd();
	}
	
	
	void LoadAdmob()
	{
		jgoogleDll.LoadInterstitialAd();
	}
	
	void ShowAdmob()
	{
		jgoogleDll.ShowInterstitialAd();
	}
	
	void LoadChartBoost()
	{
		jChartBoost.CacheChartBoost();
	}
	
	void ShowChartBoost()
	{
		// Resetting the shared clock here also delays the next AdMob and AdColony interstitial.
		previousTime = Time.time;
		jChartBoost.ShowChartBoost();
	}
	
	void DestroyLoadingAdText()
	{
		
		if(FindObjectOfType<LoadingAdsText>()){
			// The loading text object is removed after 0.45 seconds, not at once.
			Destroy( FindObjectOfType<LoadingAdsText>().gameObject,0.45f);
		}
	}
	void LoadAdColony()
	{
		jAdColony.LoadAd();
	}
	void ShowAdColony()
	{
		jAdColony.ShowAd();
	}
	public void CreateBanner(){
		jgoogleDll.CreateBannerUpperCneter();
	}
	

	
	public void HideBanner()
	{
		jgoogleDll.B1Hide();
	}

	/// <summary>
	/// Shows the banner.
	/// </summary>
	public void ShowBanner()
	{
		jgoogleDll.B1Show();
	}
	
}















/// <summary>
/// Forwards "ShowAd" to the assigned big-ad and banner objects; without DontRequireReceiver, Unity
/// logs an error if the target has no ShowAd method.
/// </summary>
public class JAdsHandler : MonoBehaviour
{
	public GameObject bigAds;
	public GameObject bannerAd;
	
	void Start ()
	{
	
	}
	
	void ShowCBigAds()
	{
		bigAds.SendMessage("ShowAd" );
	}
	
	void ShowCBannerAds()
	{
		bannerAd.SendMessage("ShowAd" );
	}
	
	void Update ()
	{
		
	}
}
