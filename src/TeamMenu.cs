using UnityEngine;

/// <summary>
/// Base of the roster screens: a list of section titles and player rows.
/// </summary>
public class TeamMenu : ShellMenu
{
	public UIVTable table;
	public GameObject titlePrefab;
	public GameObject rosterPrefab;

	public void AddRosterTitle(string title)
	{
		GameObject item = (GameObject)Instantiate(titlePrefab);
		table.AddItem(item, string.Empty);
		item.GetComponent<TeamRosterSectionTitleItem>().Set(title);
		SetForwardEventsTarget(item, table.gameObject);
	}

	public void AddNewRosterItem(int playerId)
	{
		GameObject item = (GameObject)Instantiate(rosterPrefab);
		table.AddItem(item, playerId);
		item.GetComponent<TeamRosterItem>().Set(playerId);
		SetForwardEventsTarget(item, table.gameObject);
	}
}
