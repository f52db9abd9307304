using UnityEngine;

/// <summary>
/// One player row of a roster screen (TeamMenu): the card line, the player card and the swap.
/// </summary>
public class TeamRosterItem : MonoBehaviour
{
	public UILabel labelName;
	public UILabel labelPosition;
	public UISprite[] stars;

	private int id;

	public void Set(int playerId)
	{
		id = playerId;
		PlayerData playerData = AppManager.instance.StorageManager.GetPlayerByID(playerId);
		labelName.text = playerData.PlayerName;
		labelPosition.text = PlayerUtils.Abbr(playerData.PlayerPosition);
		PlayerUtils.SetStar(stars, playerData.OverallRating);
	}

	public void InfoAction()
	{
		ShellManager.instance.ShowPlayerInfo(id);
	}

	public void SwapAction()
	{
		ShellManager.instance.ShowDialogSwapPlayer(id, Swap);
	}

	/// <summary>
	/// Puts the two players in each other's roster places, saves and redraws the team screens.
	/// </summary>
	private void Swap(int id1, int id2)
	{
		MyTeamData team = AppManager.instance.StoreManager.myTeamData;
		team.rosterData.Swap(id1, id2);
		RosterData.Swap(team.inactiveBatter, id1, id2);
		RosterData.Swap(team.inactivePitcher, id1, id2);
		AppManager.instance.StoreManager.Save();
		ShellManager.instance.activeMenu.Refresh();
	}
}
