// Stand-ins for the G+ button plug-in (JGplusCaller) and the phone's notifications (JNotificationNative, Pushwoosh's
// PushNotificationsAndroid): device services, logged only.
using UnityEngine;

public class JGplusCaller : MonoBehaviour
{
	bool created;
	public bool shown;

	public void CreateGPlusButton (int x, int y)
	{
		created = true;
		shown = true;
		Debug.Log ("[gplus] button created at " + x + "," + y);
	}

	public bool IsCreated ()
	{
		return created;
	}

	public void HideButtons ()
	{
		shown = false;
		Debug.Log ("[gplus] hidden");
	}

	public void ShoweButtons ()
	{
		shown = true;
		Debug.Log ("[gplus] shown");
	}
}

public class JNotificationNative : MonoBehaviour
{
	public int scheduled;

	public void SetLocalNotification ()
	{
		Schedule ("local");
	}

	public void TestNotification ()
	{
		Schedule ("test");
	}

	void Schedule (string kind)
	{
		if (StaticHolder.AllowNotification ()) {
			scheduled++;
			Debug.Log ("[notification] scheduled " + kind);
		}
	}
}

public class PushNotificationsAndroid : MonoBehaviour
{
}
