/*
 * Passes the text of eight input fields to PlayerManager's MailTheForm coroutine, which runs on
 * this component. OnSuccessful and OnFailed close any open MessagePanel and then show the matching
 * popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class SubmitForm : MonoBehaviour 
{
	public InputField name;
	public InputField phone;
	public InputField address1;
	public InputField address2;
	public InputField address3;
	public InputField landmark;
	public InputField city;
	public InputField state;



	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public  void OnSubmit()
	{
		StartCoroutine(	PlayerManager.instance.MailTheForm(name.text, phone.text,address1.text, address2.text, address3.text,  landmark.text, city.text, state.text));
	}

	public  void OnSuccessful()
	{
		// If no MessagePanel is found, this step is skipped and the popup still loads.
		if(FindObjectOfType<MessagePanel>())
		{
			FindObjectOfType<MessagePanel>().ExitPanel();
		}
		PopupManager.instance.LoadPopUp(PopupManager.PopupPanel.succsubmited);
	}

	public  void OnFailed()
	{
		if(FindObjectOfType<MessagePanel>())
		{
			FindObjectOfType<MessagePanel>().ExitPanel();
		}
		PopupManager.instance.LoadPopUp(PopupManager.PopupPanel.oopsfailedForm);
	}

}
