using UnityEngine;

/// <summary>
/// The twin of TeamBattersMenu for the pitchers: the rotation, the bullpen and the inactive
/// pitchers, with the same rows, player card and swap.
/// </summary>
public class TeamPitchersMenu : TeamMenu
{
	public override void Init()
	{
		base.Init();
		Refresh();
	}

	public override void OnEnter()
	{
		base.OnEnter();
		table.SetScrollY(0);
	}

	public override void Refresh()
	{
		MyTeamData team = AppManager.instance.StoreManager.myTeamData;
		table.Clear();
		table.SetScrollY(0);
		AddRosterTitle("ROTATION");
		foreach (int id in team.rosterData.Starters)
		{
			AddNewRosterItem(id);
		}
		AddRosterTitle("BULLPEN");
		foreach (int id in team.rosterData.Relievers)
		{
			AddNewRosterItem(id);
		}
		AddRosterTitle("INACTIVE");
		foreach (int id in team.inactivePitcher)
		{
			AddNewRosterItem(id);
		}
	}
}
