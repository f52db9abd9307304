using UnityEngine;

/// <summary>
/// Season standings: the six districts in order, each with its three teams from first to third,
/// with wins and games behind the district leader.
/// </summary>
public class DialogSeasonRank : UIDialog
{
	public UILabel[] teamName;
	public UILabel[] teamWin;
	public UILabel[] teamGb;

	public void Set()
	{
		MySeasonData data = AppManager.instance.StoreManager.myTeamData.seasonData;
		for (int d = 0; d < 6; d++)
		{
			int[] rank = data.GetRankByDistrict(d);
			for (int k = 0; k < 3; k++)
			{
				int id = rank[k];
				// Team 0 is the user's; the others are rosterData[id - 1].
				teamName[d * 3 + k].text = id == 0 ? GlobeData.UserName : data.rosterData[id - 1].Name;
				teamWin[d * 3 + k].text = data.victory[id].ToString();
				teamGb[d * 3 + k].text = data.GetGb(id).ToString();
			}
		}
	}
}
