/*
 * Fetches a remote XML config, picks an app to promote from its bigAdToShow node, and, when that
 * app differs from packageId and a second node's shouldShow flag is "true", downloads a banner
 * image into smallBannerTexture. Start does the first fetch, and ResetID repeats it after the
 * close button is pressed but reads a different second node. The object survives scene loads. Each
 * frame ButtonClick polls the mouse: the close button slides the banner off-screen with iTween,
 * and a press elsewhere on the banner opens a market link built from comId and appId1. ShowAd
 * slides the banner in only after an image has loaded and while countLoad is still zero.
 */
using System;
using System.Collections;
using System.Xml;
using UnityEngine;

public class BigAdHandler : MonoBehaviour
{
	private XmlNode node1;

	private XmlNode node2;

	private string mgName1;

	private string appId1;

	private string comId;

	public string packageId;

	private string shouldShowS;

	public string playMod;

	private string shouldUse;

	private string randId1;

	private string randId2;

	private string randId3;

	private string randId4;

	public bool dontUseMe;

	private bool isLoaded;

	public GameObject smallBannerTexture;

	public GUITexture closeGui;

	private string comMarketLink = "market://details?id=";

	private string comImageLink = "https://media.example/allurl-mg/";

	/// <summary>
	/// Stays zero unless the fetched config rules the ad out, in which case it becomes 24 and
	/// ShowAd no longer brings the banner in.
	/// </summary>
	private int countLoad;

	/// <summary>
	/// Set by the close button so that a pending CloseWith8Second call does nothing; ShowAd clears
	/// it again.
	/// </summary>
	private bool isClose;

	/// <summary>
	/// Reference resolution for GuiTextureSizer; the banner is sized at exactly these values, so it
	/// spans the whole screen.
	/// </summary>
	private float buildTexPageWidth = 1280f;

	private float buildTexPageHeight = 800f;

	private IEnumerator Start()
	{
		this.GuiTextureSizer(this.closeGui, 95f, 95f);
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		string url = "http://games.example/mobilegames/datagames/candyfarm.xml";
		// Checked only after the close button is sized and the object made persistent, so a
		// disabled handler still gets both.
		if (this.dontUseMe)
		{
			yield break;
		}
		WWW www = new WWW(url);
		yield return www;
		if (www.error == null)
		{
			XmlDocument xmlDoc = new XmlDocument();
			// With no resolver, external entities or DTDs referenced by the downloaded text are
			// not fetched.
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml(www.text);
			// Only the first match is used; if the node or a named attribute is missing, the
			// lookup yields null, the access throws, and the coroutine ends before any image
			// loads.
			this.node1 = xmlDoc.SelectNodes("GameName/bigAdToShow")[0];
			this.mgName1 = this.node1.Attributes.GetNamedItem("appName").Value;
			this.appId1 = this.node1.Attributes.GetNamedItem("appId").Value;
			this.comId = this.node1.Attributes.GetNamedItem("comId").Value;
			this.shouldUse = this.node1.Attributes.GetNamedItem("shouldUse").Value;
			// When this is "true", the plain appId/comId pair just read is replaced by one of
			// eight numbered pairs.
			if (this.shouldUse == "true")
			{
				this.TakeRandomId();
			}
			this.node2 = xmlDoc.SelectNodes("GameName/samuraicreed")[0];
			this.shouldShowS = this.node2.Attributes.GetNamedItem("shouldShow").Value;
			// Skips the banner when it would promote this same app or when the samuraicreed node
			// has shouldShow set to anything but "true".
			if (this.appId1 != this.packageId && this.shouldShowS == "true")
			{
				base.StartCoroutine(this.LoadTexture(this.smallBannerTexture, this.comImageLink + this.appId1 + "BigAd" + this.playMod + ".jpg"));
			}
			else
			{
				this.countLoad = 24;
			}
		}
	}

	/// <summary>
	/// Repeats Start's fetch and parse after the close button is pressed, but reads the moregames
	/// node instead of samuraicreed and does not check dontUseMe; a new pick can load a fresh image
	/// while the banner is off-screen.
	/// </summary>
	private IEnumerator ResetID()
	{
		string url = "http://games.example/mobilegames/datagames/candyfarm.xml";
		WWW www = new WWW(url);
		yield return www;
		if (www.error == null)
		{
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml(www.text);
			this.node1 = xmlDoc.SelectNodes("GameName/bigAdToShow")[0];
			this.mgName1 = this.node1.Attributes.GetNamedItem("appName").Value;
			this.appId1 = this.node1.Attributes.GetNamedItem("appId").Value;
			this.comId = this.node1.Attributes.GetNamedItem("comId").Value;
			this.shouldUse = this.node1.Attributes.GetNamedItem("shouldUse").Value;
			if (this.shouldUse == "true")
			{
				this.TakeRandomId();
			}
			this.node2 = xmlDoc.SelectNodes("GameName/moregames")[0];
			this.shouldShowS = this.node2.Attributes.GetNamedItem("shouldShow").Value;
			if (this.appId1 != this.packageId && this.shouldShowS == "true")
			{
				base.StartCoroutine(this.LoadTexture(this.smallBannerTexture, this.comImageLink + this.appId1 + "BigAd" + this.playMod + ".jpg"));
			}
			else
			{
				this.countLoad = 24;
			}
		}
	}

	private void TakeRandomId()
	{
		// Integer Range excludes its upper bound, so the index runs from 1 to 8, and each numbered
		// pair from appId1/comId1 to appId8/comId8 has equal odds.
		int randomIndex = UnityEngine.Random.Range(1, 9);
		switch (randomIndex)
		{
		case 1:
			this.appId1 = this.node1.Attributes.GetNamedItem("appId1").Value;
			this.comId = this.node1.Attributes.GetNamedItem("comId1").Value;
			break;
		case 2:
			this.appId1 = this.node1.Attributes.GetNamedItem("appId2").Value;
			this.comId = this.node1.Attributes.GetNamedItem("comId2").Value;
			break;
		case 3:
			this.appId1 = this.node1.Attributes.GetNamedItem("appId3").Value;
			this.comId = this.node1.Attributes.GetNamedItem("comId3").Value;
			break;
		case 4:
			this.appId1 = this.node1.Attributes.GetNamedItem("appId4").Value;
			this.comId = this.node1.Attributes.GetNamedItem("comId4").Value;
			break;
		case 5:
			this.appId1 = this.node1.Attributes.GetNamedItem("appId5").Value;
			this.comId = this.node1.Attributes.GetNamedItem("comId5").Value;
			break;
		case 6:
			this.appId1 = this.node1.Attributes.GetNamedItem("appId6").Value;
			this.comId = this.node1.Attributes.GetNamedItem("comId6").Value;
			break;
		case 7:
			this.appId1 = this.node1.Attributes.GetNamedItem("appId7").Value;
			this.comId = this.node1.Attributes.GetNamedItem("comId7").Value;
			break;
		case 8:
			this.appId1 = this.node1.Attributes.GetNamedItem("appId8").Value;
			this.comId = this.node1.Attributes.GetNamedItem("comId8").Value;
			break;
		default:
			this.appId1 = this.node1.Attributes.GetNamedItem("appId1").Value;
			this.comId = this.node1.Attributes.GetNamedItem("comId1").Value;
			break;
		}
	}

	/// <summary>
	/// On success it makes texturename persistent, sizes smallBannerTexture to the full reference
	/// page, activates the close button and sets isLoaded; on failure it only logs, and isLoaded
	/// keeps its old value.
	/// </summary>
	private IEnumerator LoadTexture(GameObject texturename, string imglink)
	{
		WWW www2 = new WWW(imglink);
		yield return www2;
		if (www2.error == null)
		{
			UnityEngine.Object.DontDestroyOnLoad(texturename);
			this.GuiTextureSizer(this.smallBannerTexture.GetComponent<GUITexture>(), this.buildTexPageWidth, this.buildTexPageHeight);
			this.closeGui.gameObject.SetActive(true);
			texturename.GetComponent<GUITexture>().texture = www2.texture;
			this.isLoaded = true;
		}
		else
		{
			UnityEngine.Debug.Log("Failed To Load");
		}
	}

	private void ShowAd()
	{
		// Needs both a loaded image and a countLoad of zero; the banner moves to x=0, y=0, and an
		// automatic close is queued for 8 seconds later.
		if (this.countLoad == 0 && this.isLoaded)
		{
			iTween.MoveTo(base.transform.gameObject, iTween.Hash("x", 0f, "y", 0f, "time", 0.55, "delay", 0.1, "easetype", "spring"));
			base.Invoke("CloseWith8Second", 8f);
			this.isClose = false;
		}
	}

	private void CloseWith8Second()
	{
		// If the user has already closed the banner, the queued call leaves it where it is.
		if (!this.isClose)
		{
			iTween.MoveTo(base.transform.gameObject, iTween.Hash("x", -5, "time", 0.55, "delay", 0.1, "easetype", "spring"));
		}
	}

	private void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
	{
		// Scales against the 1280x800 reference: a 95x95 button on a 1920x1080 screen becomes
		// 1920*95/1280 = 142.5 by 1080*95/800 = 128.25 pixels.
		guitextureName.pixelInset = new Rect(0f, 0f, Screen.width * (textureWidth / this.buildTexPageWidth), Screen.height * (textureHeight / this.buildTexPageHeight));
	}

	private void Update()
	{
		this.ButtonClick();
	}

	private void ButtonClick()
	{
		// The close button only reacts while it is active, which LoadTexture arranges; pressing it
		// also starts ResetID so that the next ad gets chosen.
		if (this.closeGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && this.closeGui.gameObject.activeInHierarchy)
		{
			this.isClose = true;
			base.StartCoroutine(this.ResetID());
			iTween.MoveTo(base.transform.gameObject, iTween.Hash("x", -5, "time", 0.55, "delay", 0.1, "easetype", "spring"));
		}
		// Leaving out the close button's rectangle keeps one press from both closing the banner
		// and opening the store; the link joins comMarketLink, comId and appId1 with nothing in
		// between.
		if (!this.closeGui.GetScreenRect().Contains(Input.mousePosition) && this.smallBannerTexture.GetComponent<GUITexture>().GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && this.smallBannerTexture.GetComponent<GUITexture>().gameObject.activeInHierarchy)
		{
			Application.OpenURL(this.comMarketLink + this.comId + this.appId1);
		}
	}
}
