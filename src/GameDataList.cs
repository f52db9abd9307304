using System.Collections.Generic;

/// <summary>
/// The saved games, each found by its ID.
/// </summary>
public class GameDataList : RWData
{
	public static readonly string prefsKey = "GameDataList";

	public List<GameData> Games = new List<GameData>();

	public GameData GetByID(string id)
	{
		return Games.Find(g => g.ID == id);
	}

	public void Remove(GameData gameData)
	{
		Games.Remove(gameData);
	}

	public void Remove(string id)
	{
		Games.RemoveAll(g => g.ID == id);
	}
}
