// Stand-in for the Google Play Games sign-in, achievements and leaderboard service (JGameServices): no Google account is reached.
using UnityEngine;

public class JGameServices : MonoBehaviour
{
	public static JGameServices instance;
	/// <summary>The signed-in account's email, as the scene or a test sets it.</summary>
	public string email = "player@mail.example";
	public bool connected;
	public int bestScore;

	void Awake ()
	{
		instance = this;
	}

	public void SignIn ()
	{
		connected = true;
		Debug.Log ("[games] signed in " + email);
		if (FindObjectOfType<SignInHandler> ()) {
			FindObjectOfType<SignInHandler> ().SignInSucc ();
		} else if (FindObjectOfType<Menu> ()) {
			FindObjectOfType<Menu> ().LoadLevelSel ();
		}
	}

	public void SignOut ()
	{
		connected = false;
		Debug.Log ("[games] signed out");
		if (FindObjectOfType<ScrollerController> ()) {
			FindObjectOfType<ScrollerController> ().SignOutCallBack ();
		}
	}

	public bool isAlreadyConnected ()
	{
		return connected;
	}

	public string GetEmailID ()
	{
		return email;
	}

	public string GetDetail ()
	{
		return email + (connected ? " connected" : " not connected");
	}

	public void submitScore (int score)
	{
		if (score > bestScore) {
			bestScore = score;
		}
		Debug.Log ("[games] score " + score);
	}

	public void UnLockAch ()
	{
		Debug.Log ("[games] achievement unlocked");
	}

	public void showAchievementsUI ()
	{
		Debug.Log ("[games] achievements shown");
	}

	public void showLeaderBoard ()
	{
		Debug.Log ("[games] leaderboard shown");
	}
}
