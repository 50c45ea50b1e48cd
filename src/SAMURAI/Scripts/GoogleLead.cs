/*
 * Opens the leaderboard of the JGameServices instance found at Start when this GUITexture is
 * clicked; if there is no such instance, Update skips the click check.
 */
using System;
using UnityEngine;

public class GoogleLead : MonoBehaviour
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
			this.ShowLeaderBoardUI();
		}
	}

	private void ShowLeaderBoardUI()
	{
		this.jgameServices.showLeaderBoard();
	}
}
