using UnityEngine;

public class Debugger : MonoBehaviour {

	public static Debugger instance;
	
	public GUIText _text;
	int count;
	
	void Awake ()
	{
		// The most recent Awake wins: the last Debugger created becomes instance.
		instance = this;
		_text = GetComponent<GUIText>();
		
		// Font size scales with screen width. A screen 1080 px wide gives 60.
		_text.fontSize = Screen.width / 18;
		_text.color = Color.red;
		
		
		
	}
	
	public void Log (string msg)
	{
	}
	
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
