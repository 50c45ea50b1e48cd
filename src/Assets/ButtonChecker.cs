/*
 * Turns left clicks into button presses for 2D colliders. On mouse down it raycasts at the cursor:
 * a ButtonMethod hit has its message sent and is enlarged until release, and a LevelButtonMe hit
 * just calls LoadLevel. Needs a Camera on the same GameObject.
 */
using UnityEngine;

public class ButtonChecker : MonoBehaviour {
	Camera theCam;
	Vector3 defaultscaleValue;
	
	GameObject currentHitObj;
	void Start () {
		theCam=GetComponent<Camera>();
	}
	
	void CheckButtonClick()
	{
		Ray ray=theCam.ScreenPointToRay(Input.mousePosition);
		// A zero direction makes the 2D raycast test only the point under the cursor.
		RaycastHit2D hit = Physics2D.Raycast(ray.origin, Vector2.zero);
			if (hit.collider != null)
			{
				if(hit.collider.GetComponent<ButtonMethod>())
				{
					defaultscaleValue=hit.collider.transform.localScale;
					hit.collider.GetComponent<ButtonMethod>().objToSend.SendMessage(hit.collider.GetComponent<ButtonMethod>().messageToSend,SendMessageOptions.DontRequireReceiver);
					// Example: scale (1,1,1) becomes (1.15,1.15,1.15), and Update restores the
					// saved value on release.
					hit.collider.transform.localScale=new Vector3(defaultscaleValue.x+0.15f,defaultscaleValue.y+0.15f,defaultscaleValue.z+0.15f);
					currentHitObj=hit.collider.gameObject;
				}else
				if(hit.collider.GetComponent<LevelButtonMe>())
				{
					hit.collider.GetComponent<LevelButtonMe>().LoadLevel();
				}
			}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			CheckButtonClick();
		}
		if(Input.GetMouseButtonUp(0))
		{
			if(currentHitObj)
			{
				currentHitObj.transform.localScale=defaultscaleValue;
				currentHitObj=null;
			}
		}
	}
}
