/*
 * Represents one competitor entry. SetName stores a name and shows the profile picture
 * PlayerManager holds at the index equal to rank, converted to a centred sprite at a fixed scale.
 * OpenCompetitorLevel opens the competitor popup and hands it this entry's name, level and rank,
 * unless a MessagePanel is already open.
 */
using UnityEngine;

[System.Serializable]
public class Competitors : MonoBehaviour
{
    public string name;
    public int level;
    public string fbId;
    public SpriteRenderer _profilePicRen;
    public Sprite defaultsprite;
    public Sprite fbSprite;
    public int rank;
    int spriteMaxSize = 256;
    public Competitors(string _name, int lev, string _fbId, int _rank)
    {
        name = _name;
        level = lev;
        fbId = _fbId;
        rank = _rank;
    }

    void LoadFbProfilePic(int i)
    {
        if (PlayerManager.instance )
        {
            // rank is used as the index, so it must be within usersProfilePic's range.
            if (PlayerManager.instance.usersProfilePic[i] != null)
            {
                ConvertTextureToSprite(PlayerManager.instance.usersProfilePic[i], out fbSprite);
                if (_profilePicRen)
                {
                    _profilePicRen.sprite = fbSprite;
                    ResizeToOriginal(_profilePicRen, PlayerManager.instance.usersProfilePic[i].width);
                }
            }
        }
    }
    void ResizeToOriginal(SpriteRenderer rend, float width)
    {
        float spriteScale = spriteMaxSize / width;
        float itemWidth = 0;
        itemWidth = 2.5f;
        // The scale is 2.5 on every axis regardless of the width passed in.
        rend.transform.localScale = new Vector3(itemWidth, itemWidth,itemWidth);

    }
    void ConvertTextureToSprite(Texture2D fromTexture, out Sprite toSprite)
    {
        Rect _rect = new Rect(0f, 0f, fromTexture.width, fromTexture.height);
		//rect(x,y,width,height) specifies the area of the source texture to use for the sprite.
        Vector2 _pivot = new Vector2(0.5f, 0.5f);
        toSprite = Sprite.Create(fromTexture, _rect, _pivot);
    }
    public void SetName(string _name)
    {
        name = _name;
        LoadFbProfilePic(rank);
    }
    public void OpenCompetitorLevel()
    {
        if (PlayerManager.instance && !string.IsNullOrEmpty(name) && !FindObjectOfType<MessagePanel>())
        {
            // CompetitorPanel is looked up right after LoadPopUp, so the popup must make an active
            // CompetitorPanel findable immediately.
            PopupManager.instance.LoadPopUp(PopupManager.PopupPanel.competetorPanle);
            FindObjectOfType<CompetitorPanel>().SetCompetitors(name, level,rank);
        }
    }
}
