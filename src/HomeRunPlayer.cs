/*
 * Fills one player card from PlayerData: it loads the photo from Resources under "Player/", sets
 * the star and background sprites from the overall rating, and sets the name label.
 */
using UnityEngine;

public class HomeRunPlayer : MonoBehaviour
{

    public UITexture playerTexture;
    public UISprite[] playerStar;
    public UISprite[] playerBg;
    public UILabel name;
    public void Set(PlayerData playerData)
    {
        playerTexture.mainTexture = (Texture)Resources.Load("Player/" + playerData.Photo);
        PlayerUtils.SetStar(playerStar, playerData.OverallRating);
        PlayerUtils.SetPlayerBg(playerBg, playerData.OverallRating);
        name.text = playerData.PlayerName;
    }

}
