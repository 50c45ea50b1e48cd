/*
 * Holds the competitor chosen in a popup and, on request, asks PlayerManager to load that player's
 * level stars by the player's name.
 */
using UnityEngine;

public class CompetitorPanel : MonoBehaviour {
    public string name;
    public int level;
    public int rank;

    public void SetCompetitors(string _name, int lev,int _rank)
    {
        name = _name; 
        level = lev;
        rank = _rank;
        // Also copies the rank into the static UserLevelSelection.rank.
        UserLevelSelection.rank = rank;
    }
    public void OpenCompetitorLevel()
    {
        Debug.Log("Name is your "+name);
        if (PlayerManager.instance && !string.IsNullOrEmpty(name))
        {
            StartCoroutine(PlayerManager.instance.UserLoadLevelStars(name, true));
        }
    }
    void Update()
    {
    }
}
