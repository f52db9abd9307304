using UnityEngine;

/// <summary>
/// Free-agent row: the player's card line, his card, and signing him.
/// </summary>
public class FreePlayerItem : MonoBehaviour
{
	public UILabel labelName;
	public UILabel labelPosition;
	public UISprite[] stars;
	public UISprite[] playerBg;

	private int id;

	public void Set(int playerId)
	{
		id = playerId;
		PlayerData playerData = AppManager.instance.StorageManager.GetPlayerByID(playerId);
		labelName.text = playerData.PlayerName;
		labelPosition.text = PlayerUtils.Abbr(playerData.PlayerPosition);
		PlayerUtils.SetStar(stars, playerData.OverallRating);
		PlayerUtils.SetPlayerBg(playerBg, playerData.OverallRating);
	}

	public void InfoAction()
	{
		ShellManager.instance.ShowPlayerInfo(id);
	}

	/// <summary>
	/// Pays, puts the player on the team, shows him (ShowDialogGetPlayer) and redraws the team
	/// and store screens (UpdateMenusAfterPlayerBought).
	/// </summary>
	public void BuyAction()
	{
		throw new System.NotImplementedException("later issue");
	}
}
