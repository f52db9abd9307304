using System;
using UnityEngine;

/// <summary>
/// A row of the swap dialog: a player who can take the other's place.
/// </summary>
public class SwapPlayerItem : MonoBehaviour
{
	public UILabel labelName;
	public UILabel labelPosition;

	private int id;
	private Action<int> pick;

	public void Set(int playerId, Action<int> pick)
	{
		id = playerId;
		this.pick = pick;
		PlayerData playerData = AppManager.instance.StorageManager.GetPlayerByID(playerId);
		labelName.text = playerData.PlayerName;
		labelPosition.text = PlayerUtils.Abbr(playerData.PlayerPosition);
	}

	public void PickAction()
	{
		pick(id);
	}
}
