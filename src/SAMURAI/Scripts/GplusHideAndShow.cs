/*
 * On the first click on this GUITexture, creates the G+ button through JGplusCaller; later clicks
 * toggle its buttons hidden or shown. Every click also sends a view, a key and an event to
 * JGoogleAnalytics when it is present.
 */
using System;
using UnityEngine;

public class GplusHideAndShow : MonoBehaviour
{
	private JGplusCaller jGplusCaller;

	private JGoogleAnalytics jGoogleAnalytics;

	private bool isFlag;

	private void Start()
	{
		if (UnityEngine.Object.FindObjectOfType<JGplusCaller>())
		{
			this.jGplusCaller = UnityEngine.Object.FindObjectOfType<JGplusCaller>();
		}
		if (UnityEngine.Object.FindObjectOfType<JGoogleAnalytics>())
		{
			this.jGoogleAnalytics = UnityEngine.Object.FindObjectOfType<JGoogleAnalytics>();
		}
	}

	private void HideAndShow()
	{
		// isFlag starts false, so the first toggle calls ShoweButtons, and each later click
		// alternates.
		if (this.isFlag)
		{
			this.jGplusCaller.HideButtons();
			this.isFlag = false;
		}
		else
		{
			this.jGplusCaller.ShoweButtons();
			this.isFlag = true;
		}
	}

	private void Update()
	{
		if (base.GetComponent<GUITexture>().GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
		{
			if (this.jGplusCaller && !this.jGplusCaller.IsCreated())
			{
				this.jGplusCaller.CreateGPlusButton(13, 13);
			}
			else if (this.jGplusCaller)
			{
				this.HideAndShow();
			}
			// Runs for every click, including the creating click and clicks when JGplusCaller is
			// absent.
			this.SendDataTypeScreen();
		}
	}

	private void SendDataTypeScreen()
	{
		if (this.jGoogleAnalytics)
		{
			this.jGoogleAnalytics.SendView("G+ Sign Page");
			this.jGoogleAnalytics.SetKey("SCREEN", "MAIN");
			this.jGoogleAnalytics.SendEvent("Page", "Click On G+ Button", "Good Job");
		}
	}
}
