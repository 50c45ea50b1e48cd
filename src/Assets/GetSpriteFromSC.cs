/*
 * Fills this object's Image or SpriteRenderer in Awake with the SpriteContainer sprite chosen by
 * _kindof. Only the panelP1 and panelP2 choices also handle a SpriteRenderer, which they rescale
 * from the source texture's width, and every other choice sets only an Image.
 * SpriteContainer.instance must exist before this Awake runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetSpriteFromSC : MonoBehaviour
{

	public enum KindOfImage
	{
		menubg,panelP1,panelP2,help1,help2,help3,help4,portraitPanelTop,landscapePanel,levelCom,farm,candy,cow,dog,pig
	}
	public KindOfImage _kindof=KindOfImage.panelP1;
	void Awake ()
	{
		LoadSpriteForMe();
	}
	/// <summary>
	/// Field initializers run before Awake, so the 512 default or the inspector value is in place
	/// when ResizeToOriginal uses it.
	/// </summary>
	public int spriteMaxSize = 512;
	void LoadSpriteForMe()
	{
		switch(_kindof)
		{
		case KindOfImage.menubg:
			// Unlike the other cases, this sets the sprite without checking for an Image, so a
			// menubg object needs one.
			GetComponent<Image> ().sprite = SpriteContainer.instance.menuBgImageS;
			break;
		case KindOfImage.panelP1:
			if(GetComponent<Image> ())
			{
				GetComponent<Image> ().sprite = SpriteContainer.instance.panelP1Image;
			}
			if(GetComponent<SpriteRenderer> ())
			{
				GetComponent<SpriteRenderer> ().sprite = SpriteContainer.instance.panelP1Image;
				// When an object has both an Image and a SpriteRenderer, both receive the sprite.
				ResizeToOriginal(GetComponent<SpriteRenderer>(),SpriteContainer.instance.panelP1Ture2D.width);
			}
			break;
		case KindOfImage.panelP2:
			if(GetComponent<Image> ())
			{
				GetComponent<Image> ().sprite = SpriteContainer.instance.panelP2Image;
			}
			if(GetComponent<SpriteRenderer> ())
			{
				GetComponent<SpriteRenderer> ().sprite = SpriteContainer.instance.panelP2Image;
				ResizeToOriginal(GetComponent<SpriteRenderer>(), SpriteContainer.instance.panelP2Ture2D.width);
			}
			break;
		// The help, panel-layout, level and background choices touch only an Image, so on an
		// object with only a SpriteRenderer they change nothing.
		case KindOfImage.help1:
			if(GetComponent<Image> ())
			{
				GetComponent<Image> ().sprite = SpriteContainer.instance.help1Image;
			}
			break;
		case KindOfImage.help2:
			if(GetComponent<Image> ())
			{
				GetComponent<Image> ().sprite = SpriteContainer.instance.help2Image;
			}
			break;
		case KindOfImage.help3:
			if(GetComponent<Image> ())
			{
				GetComponent<Image> ().sprite = SpriteContainer.instance.help3Image;
			}
			break;
		case KindOfImage.help4:
			if(GetComponent<Image> ())
			{
				GetComponent<Image> ().sprite = SpriteContainer.instance.help4Image;
			}
			break;
		case KindOfImage.portraitPanelTop:
			if(GetComponent<Image> ())
			{
				GetComponent<Image> ().sprite = SpriteContainer.instance.portraitPanelTopImage;
			}
			break;
		case KindOfImage.landscapePanel:
			if(GetComponent<Image> ())
			{
				GetComponent<Image> ().sprite = SpriteContainer.instance.landscapePanelImage;
			}
			break;	
		case KindOfImage.levelCom:
			if(GetComponent<Image> ())
			{
				GetComponent<Image> ().sprite = SpriteContainer.instance.levelComImage;
			}
			break;

		//BG Sprites
		case KindOfImage.candy:
			if(GetComponent<Image> ())
			{
				GetComponent<Image> ().sprite = SpriteContainer.instance.candyImage;
			}
			break;
		case KindOfImage.farm:
			if(GetComponent<Image> ())
			{
				GetComponent<Image> ().sprite = SpriteContainer.instance.farmImage;
			}
			break;
		case KindOfImage.cow:
			if(GetComponent<Image> ())
			{
				GetComponent<Image> ().sprite = SpriteContainer.instance.cowImage;
			}
			break;
		case KindOfImage.dog:
			if(GetComponent<Image> ())
			{
				GetComponent<Image> ().sprite = SpriteContainer.instance.dogImage;
			}
			break;
		case KindOfImage.pig:
			if(GetComponent<Image> ())
			{
				GetComponent<Image> ().sprite = SpriteContainer.instance.pigImage;
			}
			break;
        
		}
	}
	void ResizeToOriginal(SpriteRenderer rend, float width)
	{
		// Scales relative to the current x scale so that a texture of width spriteMaxSize keeps
		// its size. With 512, a width of 1024 and scale 1, the result is 0.5.
		float itemWidth = spriteMaxSize / width * rend.transform.localScale.x;
		// The value derived from x is applied to all three axes, replacing any non-uniform scale.
		rend.transform.localScale = new Vector3(itemWidth, itemWidth,itemWidth);
		
	}
	void Start ()
	{
	}

	void Update ()
	{
	}
}
