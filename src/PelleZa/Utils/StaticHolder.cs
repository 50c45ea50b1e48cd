/*
 * Holds process-wide static values, such as winner names and the reward kind, plus small
 * PlayerPrefs helpers for flags and the life count. Flags are stored as the string "true" and
 * count only when they equal it exactly.
 */
using UnityEngine;
public class StaticHolder : MonoBehaviour
{
	public const string privacy_url = "http://studio.example/privacy.html";
	public const string home_url = "http://studio.example/candyfarm.html";
	public static string whatsApp_url = "https://play.google.com/store/apps/details?id=com.example.candyfarm";

	/// <summary>
	/// These statics are not saved and start from their defaults each time the app runs.
	/// </summary>
	public static bool isVideoAvailable;
	public static string kindOfReward;
	public static bool isWinnerAnnounce;
	public static bool isGuest;
	public static string firstWinner = string.Empty;
	public static string secoundWinner = string.Empty;
	public static string thirdWinner = "None";

	public static bool AllowNotification ()
	{
		// Only an exact "Off" disables notifications, so an unset key allows them.
		if (PlayerPrefs.GetString ("Notification") == "Off") {
			return false;
		}
		return true;
	}

	public static bool IsRated ()
	{
		if (PlayerPrefs.GetString ("IsRated") == "true") {
			return true;
		}
		return false;
	}

	public static bool IsStep1Completed ()
	{
		if (PlayerPrefs.GetString ("Step1Completed") == "true") {
			return true;
		}
		return false;
	}

	public static bool IsStep2Completed ()
	{
		if (PlayerPrefs.GetString ("Step2Completed") == "true") {
			return true;
		}
		return false;
	}

	public static void SetStep2AsCompleted ()
	{
		PlayerPrefs.SetString ("Step2Completed", "true");
	}

	public static void SetStep1AsCompleted ()
	{
		PlayerPrefs.SetString ("Step1Completed", "true");
	}

	public static void SetIsRated ()
	{
		PlayerPrefs.SetString ("IsRated", "true");
	}
		
	public static void SetLives (int value)
	{
		PlayerPrefs.SetInt ("CurrentLive", value);
	}

	public static int GetLives ()
	{
		// Returns 0 when CurrentLive has never been set.
		return PlayerPrefs.GetInt ("CurrentLive");

	}
}
