using System.Collections.Generic;

/// <summary>
/// The batters or the pitchers of the players file, found by id.
/// </summary>
public class PlayerDataList
{
	public List<PlayerData> Players = new List<PlayerData>();
	private Dictionary<int, PlayerData> byId = new Dictionary<int, PlayerData>();

	public void Add(PlayerData player)
	{
		Players.Add(player);
		byId[player.ID] = player;
	}

	/// <summary>
	/// Null for an unknown id.
	/// </summary>
	public PlayerData getByID(int id)
	{
		PlayerData player;
		byId.TryGetValue(id, out player);
		return player;
	}
}
