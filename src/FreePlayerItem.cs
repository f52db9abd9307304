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
	public UILabel labelPrice;

	private int id;

	public void Set(int playerId)
	{
		id = playerId;
		PlayerData playerData = AppManager.instance.StorageManager.GetPlayerByID(playerId);
		labelName.text = playerData.PlayerName;
		labelPosition.text = PlayerUtils.Abbr(playerData.PlayerPosition);
		PlayerUtils.SetStar(stars, playerData.OverallRating);
		PlayerUtils.SetPlayerBg(playerBg, playerData.OverallRating);
		labelPrice.text = Price(playerData).ToString();
	}

	private static int Price(PlayerData playerData)
	{
		return playerData.OverallRating * GlobeData.freeAgentStarPrice;
	}

	public void InfoAction()
	{
		ShellManager.instance.ShowPlayerInfo(id);
	}

	/// <summary>
	/// Pays, puts the player on the team, shows him (ShowDialogGetPlayer) and redraws the team
	/// and store screens (UpdateMenusAfterPlayerBought). Without the coins it shows the
	/// not-enough note.
	/// </summary>
	public void BuyAction()
	{
		MyTeamData team = AppManager.instance.StoreManager.myTeamData;
		PlayerData playerData = AppManager.instance.StorageManager.GetPlayerByID(id);
		if (team.money < Price(playerData))
		{
			ShellManager.instance.ShowNotEnoughLog();
			return;
		}
		team.money -= Price(playerData);
		ShellManager.instance.ShowDialogGetPlayer(playerData, Join(id));
		ShellManager.instance.topMenu.Refresh();
		ShellManager.instance.UpdateMenusAfterPlayerBought();
	}

	/// <summary>
	/// Puts a new player on the roster where he makes it better, or else on the inactive list,
	/// saves, and returns where he went.
	/// </summary>
	public static ERosterPositionType Join(int playerId)
	{
		MyTeamData team = AppManager.instance.StoreManager.myTeamData;
		ERosterPositionType position;
		if (!team.AddNewlyAcquiredPlayerToTeam(playerId, out position))
		{
			team.AddInactivePlayer(playerId);
		}
		AppManager.instance.StoreManager.Save();
		return position;
	}
}
