/*
 * Swaps the GUITexture between a supplied player picture and the texture it had at Awake;
 * SetAvatar shows the picture only when val is 1, and any other value restores the default.
 */
using UnityEngine;

public class GoogleAvatar : MonoBehaviour
{
	private Texture2D defaultAvatar;

	private void Awake()
	{
		this.defaultAvatar = (base.GetComponent<GUITexture>().texture as Texture2D);
	}

	public void SetAvatar(int val, Texture2D playerAvatar)
	{
		if (val == 1)
		{
			base.GetComponent<GUITexture>().texture = playerAvatar;
		}
		else
		{
			base.GetComponent<GUITexture>().texture = this.defaultAvatar;
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
