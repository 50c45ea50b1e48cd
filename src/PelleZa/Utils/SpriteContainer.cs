/*
 * Turns textures assigned in the inspector into sprites at start-up and keeps them on an object
 * that survives scene loads, reached through the static instance. Animation frames come as
 * per-avatar arrays, three per avatar for idle, idle mouth and jump, while menu, panel, help and
 * icon art are single textures. Every sprite uses the whole texture as its rectangle, with a
 * centred pivot. The hidden sprite fields are filled only in Start, so readers such as
 * SpriteAnimator get these sprites only after this object's Start has run.
 */
using UnityEngine;

public class SpriteContainer : MonoBehaviour
{
	/// <summary>
	/// Overwritten by each Awake. Because every copy also calls DontDestroyOnLoad, each one that
	/// wakes is kept, and the newest becomes the instance.
	/// </summary>
	public static SpriteContainer instance;
	/// <summary>
	/// Hidden from the inspector because Start overwrites it from the matching texture array.
	/// </summary>
	[HideInInspector]
	public Sprite[] girlIdleContent;
	[HideInInspector]
	public Sprite[] girlidleMouth;
	[HideInInspector]
	public Sprite[] girljump;
	[TooltipAttribute ("For Girl")]
	public Texture2D[] girlIdleTure2D;
	[TooltipAttribute ("For Girl")]
	public Texture2D[] girlIdleMouthTure2D;
	[TooltipAttribute ("For Girl")]
	public Texture2D[] girlJumpTure2D;

	[HideInInspector]
	public Sprite[] dogIdleContent;
	[HideInInspector]
	public Sprite[] dogidleMouth;
	[HideInInspector]
	public Sprite[] dogjump;

	[TooltipAttribute ("For Dog")]
	public Texture2D[] dogIdleTure2D;
	[TooltipAttribute ("For Dog")]
	public Texture2D[] dogIdleMouthTure2D;
	[TooltipAttribute ("For Dog")]
	public Texture2D[] dogJumpTure2D;

	[HideInInspector]
	public Sprite[] pigIdleContent;
	[HideInInspector]
	public Sprite[] pigidleMouth;
	[HideInInspector]
	public Sprite[] pigjump;
	[TooltipAttribute ("For pig")]
	public Texture2D[] pigIdleTure2D;
	[TooltipAttribute ("For pig")]
	public Texture2D[] pigIdleMouthTure2D;
	[TooltipAttribute ("For pig")]
	public Texture2D[] pigJumpTure2D;

	[HideInInspector]
	public Sprite[] henIdleContent;
	[HideInInspector]
	public Sprite[] henidleMouth;
	[HideInInspector]
	public Sprite[] henjump;
	[TooltipAttribute ("For hen")]
	public Texture2D[] henIdleTure2D;
	[TooltipAttribute ("For hen")]
	public Texture2D[] henIdleMouthTure2D;
	[TooltipAttribute ("For hen")]
	public Texture2D[] henJumpTure2D;

	[HideInInspector]
	public Sprite[] cowIdleContent;
	[HideInInspector]
	public Sprite[] cowidleMouth;
	[HideInInspector]
	public Sprite[] cowjump;
	[TooltipAttribute ("For cow")]
	public Texture2D[] cowIdleTure2D;
	[TooltipAttribute ("For cow")]
	public Texture2D[] cowIdleMouthTure2D;
	[TooltipAttribute ("For cow")]
	public Texture2D[] cowJumpTure2D;
	[TooltipAttribute ("For cow")]
	public Texture2D menuBgImageTure2D;
	[HideInInspector]
	public Sprite menuBgImageS;
	[TooltipAttribute ("For cow")]
	public Texture2D panelP1Ture2D;
	[HideInInspector]
	public Sprite panelP1Image;
	[TooltipAttribute ("For cow")]
	public Texture2D panelP2Ture2D;
	[HideInInspector]
	public Sprite panelP2Image;
	[TooltipAttribute ("For cow")]
	public Texture2D help1Ture2D;
	[HideInInspector]
	public Sprite help1Image;
	[TooltipAttribute ("For cow")]
	public Texture2D help2Ture2D;
	[HideInInspector]
	public Sprite help2Image;
	[TooltipAttribute ("For cow")]
	public Texture2D help3Ture2D;
	[HideInInspector]
	public Sprite help3Image;
	[TooltipAttribute ("For cow")]
	public Texture2D help4Ture2D;
	[HideInInspector]
	public Sprite help4Image;
	[TooltipAttribute ("For cow")]
	public Texture2D portraitPanelTopTure2D;
	[HideInInspector]
	public Sprite portraitPanelTopImage;
	[TooltipAttribute ("For cow")]
	public Texture2D landscapePanelTure2D;
	[HideInInspector]
	public Sprite landscapePanelImage;
	[TooltipAttribute ("For cow")]
	public Texture2D levelcomTure2D;
	[HideInInspector]
	public Sprite levelComImage;
	[TooltipAttribute ("For cow")]
	public Texture2D candyTure2D;
	[HideInInspector]
	public Sprite candyImage;
	[TooltipAttribute ("For cow")]
	public Texture2D farmTure2D;
	[HideInInspector]
	public Sprite farmImage;

	public Texture2D cowTure2D;
	[HideInInspector]
	public Sprite cowImage;

	public Texture2D henTure2D;

	public Texture2D dogTure2D;
	[HideInInspector]
	public Sprite dogImage;

	public Texture2D pigTure2D;
	[HideInInspector]
	public Sprite pigImage;


	void Awake ()
	{
		// Keeping the object across scene loads means the sprites are built once rather than per
		// scene.
		DontDestroyOnLoad (gameObject);
		instance = this;
	}

	void Start ()
	{
		// Each call replaces the target array with a new one of the same length, in the same order
		// as the texture array.
		ConvertTextureToSprite (girlIdleTure2D, out girlIdleContent);
		ConvertTextureToSprite (girlIdleMouthTure2D, out girlidleMouth);
		ConvertTextureToSprite (girlJumpTure2D, out girljump);
		ConvertTextureToSprite (dogIdleTure2D, out dogIdleContent);
		ConvertTextureToSprite (dogIdleMouthTure2D, out dogidleMouth);
		ConvertTextureToSprite (dogJumpTure2D, out dogjump);
		ConvertTextureToSprite (pigIdleTure2D, out pigIdleContent);
		ConvertTextureToSprite (pigIdleMouthTure2D, out pigidleMouth);
		ConvertTextureToSprite (pigJumpTure2D, out pigjump);
		ConvertTextureToSprite (cowIdleTure2D, out cowIdleContent);
		ConvertTextureToSprite (cowIdleMouthTure2D, out cowidleMouth);
		ConvertTextureToSprite (cowJumpTure2D, out cowjump);
		ConvertTextureToSprite (henIdleTure2D, out henIdleContent);
		ConvertTextureToSprite (henIdleMouthTure2D, out henidleMouth);
		ConvertTextureToSprite (henJumpTure2D, out henjump);

		// The single-texture overload runs from here. An unassigned texture throws when its width
		// is read, and the conversions after it in Start are then skipped.
		ConvertTextureToSprite (menuBgImageTure2D, out menuBgImageS);
		ConvertTextureToSprite (panelP1Ture2D, out panelP1Image);
		ConvertTextureToSprite (panelP2Ture2D, out panelP2Image);
		ConvertTextureToSprite (help1Ture2D, out help1Image);
		ConvertTextureToSprite (help2Ture2D, out help2Image);
		ConvertTextureToSprite (help3Ture2D, out help3Image);
		ConvertTextureToSprite (help4Ture2D, out help4Image);
		ConvertTextureToSprite (portraitPanelTopTure2D, out portraitPanelTopImage);
		ConvertTextureToSprite (landscapePanelTure2D, out landscapePanelImage);
		ConvertTextureToSprite (levelcomTure2D, out levelComImage);
		ConvertTextureToSprite (candyTure2D, out candyImage);
		ConvertTextureToSprite (farmTure2D, out farmImage);
		ConvertTextureToSprite (cowTure2D, out cowImage);
		ConvertTextureToSprite (dogTure2D, out dogImage);
		ConvertTextureToSprite (pigTure2D, out pigImage);

	}

	void ConvertTextureToSprite (Texture2D fromTexture, out Sprite toSprite)
	{
		// For a 256 by 128 texture the rectangle is (0,0,256,128), so the whole image is used, and
		// the 0.5,0.5 pivot centres it on the transform.
		Rect rec=new Rect(0,0,fromTexture.width,fromTexture.height);
		Vector2 pivot=new Vector2(0.5f,0.5f);
		toSprite = Sprite.Create (fromTexture, rec, pivot);
	}

	void ConvertTextureToSprite (Texture2D[] fromTexture, out Sprite[] toSprite)
	{
		// An empty texture array gives an empty sprite array.
		toSprite = new Sprite[fromTexture.Length];

		for (int i=0; i<fromTexture.Length; i++) {
			Rect rec = new Rect (0, 0, fromTexture [i].width, fromTexture [i].height);
			Vector2 pivot = new Vector2 (0.5f, 0.5f);
			toSprite [i] = Sprite.Create (fromTexture [i], rec, pivot);
		}

	}

	// Update is called once per frame
	void Update ()
	{

	}
}
