/*
 * Shows a profile picture on a marker that eases toward a level object. At start the scene decides
 * the source: in UserLevelSelection the PlayerManager picture for the current rank, elsewhere the
 * Facebook profile picture; the texture becomes a sprite and is rescaled against a 256-pixel
 * reference. Update then moves the marker toward levelObj every frame.
 */
using UnityEngine;
public class PlayerPointer : MonoBehaviour
{
    public GameObject levelObj;
    public SpriteRenderer _profilePicRen;
    public Sprite defaultsprite;
    public Sprite fbSprite;
    Vector3 defaultPosition;
    Vector3 defaultScale;
    public GameObject scrollerobj;

    int spriteMaxSize = 256;
    // Use this for initialization
    void Start()
    {
        defaultPosition = _profilePicRen.transform.localPosition;
        defaultScale = _profilePicRen.transform.localScale;

        if (Application.loadedLevelName == "UserLevelSelection")
        {
            LoadUserProfilePic();
        }
        else
        {
            LoadFbProfilePic();
        }
    }
    void LoadUserProfilePic()
    {
        // If no picture is stored for this rank, the renderer keeps its current sprite and scale.
        if (PlayerManager.instance.usersProfilePic[UserLevelSelection.rank] != null)
        {
            if (_profilePicRen)
            {

                ConvertTextureToSprite(PlayerManager.instance.usersProfilePic[UserLevelSelection.rank], out fbSprite);
                _profilePicRen.sprite = fbSprite;
                ResizeToOriginal(_profilePicRen, PlayerManager.instance.usersProfilePic[UserLevelSelection.rank].width);
            }
        }
    }
    void LoadFbProfilePic()
    {
        if (JFacebook.instance && JFacebook.instance.profilePic != null)
        {
            if (_profilePicRen)
            {
                ConvertTextureToSprite(JFacebook.instance.profilePic, out fbSprite);
                _profilePicRen.sprite = fbSprite;
                ResizeToOriginal(_profilePicRen, JFacebook.instance.profilePic.width);
            }
        }
    }

    void ResizeToOriginal(SpriteRenderer rend, float width)
    {
        // Scale is multiplied by 256 over the texture width: a 128-pixel picture at scale 1
        // becomes 2, a 512-pixel one becomes 0.5.
        float itemWidth = (spriteMaxSize / width) * rend.transform.localScale.x;
        rend.transform.localScale = new Vector3(itemWidth, itemWidth, itemWidth);
    }

    void ConvertTextureToSprite(Texture2D fromTexture, out Sprite toSprite)
    {
        Rect rect = new Rect(0, 0, fromTexture.width, fromTexture.height);
        Vector2 Pivot = new Vector2(0.5f, 0.5f);
        // The sprite covers the whole texture with a centred pivot.
        toSprite = Sprite.Create(fromTexture, rect, Pivot);
    }
    // Update is called once per frame
    void Update()
    {
        if (levelObj)
        {
            // Each frame covers deltaTime*4 of the remaining gap, giving an eased approach; at 60
            // fps that is about 6.7% per frame.
            transform.localPosition = Vector3.Lerp(transform.localPosition, levelObj.transform.localPosition, Time.deltaTime * 4);
        }


    }
}
