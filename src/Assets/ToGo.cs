using UnityEngine;

public class ToGo : MonoBehaviour 
{
	public TextMesh toGoL;
	public TextMesh toGoP;
	// Use this for initialization
	void Start () 
	{
		// The flag is compared as the string "true". Any other value, including a missing one,
		// shows the days-left count.
		if(DataHelper.winnerAnounce == "true")
		{
			toGoL.text = "Winner announced";
			toGoP.text = "Winner announced";
		}
		else
		{
			toGoL.text = DataHelper.GetTotalDaysLeft()+" Days to Go";
			toGoP.text = DataHelper.GetTotalDaysLeft()+" Days to Go";
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
