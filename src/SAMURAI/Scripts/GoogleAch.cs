/*
 * Opens the achievements screen of the JGameServices instance found at Start when this GUITexture
 * is clicked; if there is no such instance, Update skips the click check.
 */
using System;
using UnityEngine;

public class GoogleAch : MonoBehaviour
{
	private JGameServices jgameServices;

	private void Start()
	{
		this.jgameServices = UnityEngine.Object.FindObjectOfType<JGameServices>();
	}

	private void Update()
	{
		if (this.jgameServices)
		{
			this.ButtonClick();
		}
	}

	private void ButtonClick()
	{
		if (base.GetComponent<GUITexture>().GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
		{
			this.ShowAchievementUI();
		}
	}

	private void ShowAchievementUI()
	{
		this.jgameServices.showAchievementsUI();
	}
}
