using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lists the players that can take player id's place: the other batters or pitchers of the
/// roster and the inactive list. Picking one calls callback(id, other) and closes.
/// </summary>
public class DialogSwapPlayer : UIDialog
{
	public UIVTable table;
	public GameObject swapPrefab;

	private int id;
	private Action<int, int> callback;

	public void Set(int id, Action<int, int> callback)
	{
		this.id = id;
		this.callback = callback;
		MyTeamData team = AppManager.instance.StoreManager.myTeamData;
		List<int> ids = new List<int>();
		if (PlayerUtils.isBatter(id))
		{
			ids.AddRange(team.rosterData.Batters());
			ids.AddRange(team.inactiveBatter);
		}
		else
		{
			ids.AddRange(team.rosterData.Starters);
			ids.AddRange(team.rosterData.Relievers);
			ids.AddRange(team.inactivePitcher);
		}
		ids.Remove(id);
		foreach (int other in ids)
		{
			GameObject item = (GameObject)Instantiate(swapPrefab);
			table.AddItem(item, other);
			item.GetComponent<SwapPlayerItem>().Set(other, Pick);
		}
	}

	private void Pick(int other)
	{
		Close();
		callback(id, other);
	}
}
