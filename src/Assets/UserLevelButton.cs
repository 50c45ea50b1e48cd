/*
 * Sets up a level-select button with a star holder and, for locked levels, a lock overlay, both
 * instantiated from prefabs on the scene's PopupManager. SetStartUpDetail runs on Start and can be
 * called again. It destroys the previous star-holder clone first, so holders don't stack up. The
 * stored star count for the level chooses which star sprite to show.
 */
using UnityEngine;

public class UserLevelButton : MonoBehaviour 
{
	GameObject starHolder;
	PopupManager popUpMan;
	GameObject lockbtn;
	public int levelNumber;
	// Use this for initialization
	void Start () 
	{
		SetStartUpDetail();
	}
	public void SetStartUpDetail()
	{
		if(transform.FindChild("StarHolder(Clone)"))
		{
			Destroy(transform.FindChild("StarHolder(Clone)").gameObject);
		}
		popUpMan = FindObjectOfType<PopupManager>();
		starHolder = Instantiate(popUpMan.starHolderPrefab);
		starHolder.transform.parent = transform;
		starHolder.transform.localPosition = Vector3.zero;
		starHolder.transform.localScale = new Vector3(1,1,1);
		EnableStarForTheLevel();
	}

	void LockTheLevel(int no)
	{
		// Level 1 never gets a lock overlay, even when its stored value is -1.
		if(no == 1) return;
		lockbtn = Instantiate(popUpMan.lockBtn);
		lockbtn.transform.parent = transform;
		lockbtn.transform.localPosition = Vector3.zero;
		lockbtn.transform.localScale = new Vector3(0.85f,0.85f,0.85f);
	}

	void EnableStarForTheLevel()
	{
		int levelnoStart;
		// Skips the first five characters of the object's name and parses the rest. A name like
		// "Level12" gives 12. A shorter name or a non-numeric tail throws.
		levelnoStart = int.Parse(transform.name.Substring(5,transform.name.Length-5));
		levelNumber = levelnoStart;
		// A missing key reads as 0, which shows no stars and no lock. Values outside -1..4 match
		// no case and change nothing.
		switch (PlayerPrefs.GetInt("UserNoOfStarForLevel"+levelnoStart+""))
		{
		case -1:
			LockTheLevel(levelnoStart);
			break;
		case 0:
			break;
		case 1:
			starHolder.transform.Find("1Star").GetComponent<SpriteRenderer>().enabled = true;
			break;
		case 2:
			starHolder.transform.Find("2Star").GetComponent<SpriteRenderer>().enabled = true;
			break;
		case 3:
			starHolder.transform.Find("3Star").GetComponent<SpriteRenderer>().enabled = true;
			break;
		case 4:
			starHolder.transform.Find("4Star").GetComponent<SpriteRenderer>().enabled = true;
			break;
		}
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
