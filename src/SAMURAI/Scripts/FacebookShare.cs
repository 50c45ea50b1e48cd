/*
 * Each frame checks for a left-button press inside this GUITexture and calls makeAPost; Start
 * keeps any JFacebook instance found in the scene.
 */
using System;
using UnityEngine;

public class FacebookShare : MonoBehaviour
{
	private JFacebook jfacebook;

	private void Start()
	{
		if (UnityEngine.Object.FindObjectOfType<JFacebook>())
		{
			this.jfacebook = UnityEngine.Object.FindObjectOfType<JFacebook>();
		}
	}

	private void makeAPost()
	{
	}

	private void Update()
	{
		if (base.GetComponent<GUITexture>().GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
		{
			this.makeAPost();
		}
	}
}
