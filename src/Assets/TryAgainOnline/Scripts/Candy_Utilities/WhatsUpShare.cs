/*
 * Saves screenTexture as a PNG under persistentDataPath and passes it to Android sharing. Start
 * writes the file and hands the current Unity activity to a static Java helper. ShareScreenshot is
 * a coroutine that writes the file again and builds a standard ACTION_SEND intent itself.
 * isProcessing is true only while that coroutine runs.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class WhatsUpShare : MonoBehaviour {


	private bool isProcessing=false;

	private AndroidJavaClass jo;

	public GUIText getTexture;
	public Texture2D screenTexture;

	// Use this for initialization
	void Start(){
		// getTexture's GameObject is kept across scene loads.
		DontDestroyOnLoad (getTexture.gameObject);

		byte[] bytes = screenTexture.EncodeToPNG();

		// The file name has a resolution of one second, so two saves within the same second write
		// to the same file, and the later one replaces the earlier.
		string destination = System.IO.Path.Combine (Application.persistentDataPath, System.DateTime.Now.ToString ("yyyy-MM-dd-HHmmss") + ".png");
		File.WriteAllBytes(destination,bytes);

		AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
		AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);
		AndroidJavaClass unity2 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity2 = unity2.GetStatic<AndroidJavaObject>("currentActivity");
		jo = new AndroidJavaClass("com.example.com.galrotor.sharefunda.MainActivity");

		// The Java class and its static method are looked up by name at run time through JNI.
		jo.CallStatic("ShareMeClick", currentActivity2);
	}

	void SpecialShare(){

	}

	public IEnumerator ShareScreenshot()
	{
		isProcessing = true;
		// wait for graphics to render
		yield return new WaitForEndOfFrame();

		byte[] dataToSave = screenTexture.EncodeToPNG();

		string destination = Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
		Debug.Log(destination);
		File.WriteAllBytes(destination, dataToSave);

		// The Android intent calls run only on a device, not in the editor, where the PNG is still
		// written.
		if(!Application.isEditor)
		{
			// block to open the file and share it -------------START
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

			AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
			AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);

			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"),uriObject);
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "Play The Best Ball Game https://play.google.com/store/apps/details?id=com.galrotor.samuraicreed");
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "Play The Best Ball Game");

			// The intent's MIME type lets the chooser offer apps that accept PNG images.
			intentObject.Call<AndroidJavaObject>("setType", "image/png");
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			currentActivity.Call("startActivity", intentObject);
			// block to open the file and share it -------------END
		}

		isProcessing = false;
	}

}
