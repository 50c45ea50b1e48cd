/*
 * Splash screen that shows a landscape image, stretches a background to full screen, and after
 * about four seconds loads the Menu scene. Before loading, it creates the SpriteContainer prefab
 * from Resources if no instance exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class SplashLoader : MonoBehaviour {

	public GUITexture bg;

	public Texture2D _textureLandscape;
	Sprite _sprite;

	public Image landscapeImage;


	// Use this for initialization
	void Awake () {

		ConvertTextureToSprite (_textureLandscape, out _sprite);
		landscapeImage.sprite = _sprite;


	}
	void Start () {

		bg.pixelInset = new Rect (0f, 0f, Screen.width, Screen.height);
		StartCoroutine (LoadMenu ());
	}

	IEnumerator LoadMenu(){
		// WaitForSeconds uses scaled time, so a timeScale of 0 would hold the splash indefinitely.
		yield return new WaitForSeconds (2f);
		
		// The container is created only if none exists, so returning to the splash does not make a
		// second one.
		if(!SpriteContainer.instance){
			Instantiate(Resources.Load("SpriteContainer"));
		}

		yield return new  WaitForSeconds(2f);
		Application.LoadLevel ("Menu");

	}

	void Update () {
	
	}


	void ConvertTextureToSprite (Texture2D fromTexture, out Sprite toSprite)
	{
		// Uses the whole texture with a centred pivot.
		Rect spriteRect = new Rect(0,0,fromTexture.width, fromTexture.height);
		Vector2 pivot = new Vector2 (0.5f,0.5f);
		toSprite = Sprite.Create(fromTexture, spriteRect, pivot);
		

	}
}
