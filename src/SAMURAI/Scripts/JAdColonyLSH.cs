/*
 * Turns a click on this GUITexture into a JAdColony call chosen by the action string: "Load" runs
 * the setup again, "Show" plays a video, "Hide" plays the rewarded V4VC ad, and any other value
 * does nothing.
 */
using System;
using UnityEngine;

public class JAdColonyLSH : MonoBehaviour
{
	private JAdColony jAdColony;

	public string action;

	private void Start()
	{
		if (UnityEngine.Object.FindObjectOfType<JAdColony>())
		{
			this.jAdColony = UnityEngine.Object.FindObjectOfType<JAdColony>();
		}
	}

	private void Update()
	{
		if (base.GetComponent<GUITexture>().GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && this.jAdColony)
		{
			this.HandleAdColonyAd();
		}
	}

	private void HandleAdColonyAd()
	{
		switch (this.action)
		{
		case "Load":
			this.jAdColony.LoadAd();
			break;
		case "Show":
			this.jAdColony.ShowAd();
			break;
		case "Hide":
			this.jAdColony.ShowAdV();
			break;
		}
	}
}
