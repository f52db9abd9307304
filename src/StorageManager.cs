using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// The game's tables (XML files and the players file in Resources), the rosters built from them,
/// and the operations that grant purchases and rewards to the saved team.
/// </summary>
public class StorageManager
{
	public LevelDataList LevelDataList;
	public SeasonDataList SeasonDataList;
	public TournamentDataList TournamentDataList;
	public TeamDifficultyDataList TeamDifficultyDataList;
	public RewardsPackDataList RewardsPackDataList;
	public DailyTaskDataList DailyTaskDataList;
	public PitchTypeDataList PitchTypeDataList;
	public SuppliesDataList SuppliesDataList;
	public BatDataList BatDataList;

	public PlayerDataList BatterDataList;
	public PlayerDataList PitcherDataList;

	/// <summary>
	/// Reads the XML tables. Runs before StoreManager exists, so it touches no saved data.
	/// </summary>
	public StorageManager()
	{
		LevelDataList = LoadTable<LevelDataList>("LevelDataList");
		SeasonDataList = LoadTable<SeasonDataList>("SeasonDataList");
		TournamentDataList = LoadTable<TournamentDataList>("TournamentDataList");
		TeamDifficultyDataList = LoadTable<TeamDifficultyDataList>("TeamDifficultyDataList");
		RewardsPackDataList = LoadTable<RewardsPackDataList>("RewardsPackDataList");
		DailyTaskDataList = LoadTable<DailyTaskDataList>("DailyTaskDataList");
		PitchTypeDataList = LoadTable<PitchTypeDataList>("PitchTypeDataList");
		SuppliesDataList = LoadTable<SuppliesDataList>("SuppliesDataList");
		BatDataList = LoadTable<BatDataList>("BatDataList");
	}

	private static T LoadTable<T>(string name)
	{
		TextAsset asset = (TextAsset)Resources.Load(name);
		return (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(asset.text));
	}

	/// <summary>
	/// Reads the players file "PlayerData": a header line naming PlayerData fields, then one player
	/// a line. Batters and pitchers go to their own lists.
	/// </summary>
	public void LoadPlayerData()
	{
		TextAsset asset = (TextAsset)Resources.Load("PlayerData");
		List<string> lines = new List<string>();
		foreach (string line in asset.text.Split('\n'))
		{
			if (line.TrimEnd('\r').Length > 0)
			{
				lines.Add(line);
			}
		}
		BatterDataList = new PlayerDataList();
		PitcherDataList = new PlayerDataList();
		foreach (object o in ParseData.ParseObjects(typeof(PlayerData), lines.ToArray(), 0, lines.Count - 1))
		{
			PlayerData player = (PlayerData)o;
			if (player.IsBatter())
			{
				BatterDataList.Add(player);
			}
			else
			{
				PitcherDataList.Add(player);
			}
		}
	}

	/// <summary>
	/// A batter or a pitcher; null for an unknown id.
	/// </summary>
	public PlayerData GetPlayerByID(int id)
	{
		PlayerData player = BatterDataList.getByID(id);
		if (player == null)
		{
			player = PitcherDataList.getByID(id);
		}
		return player;
	}

	/// <summary>
	/// The user's first roster, of the lowest-rated players.
	/// </summary>
	public RosterData GetInitRoster()
	{
		return BuildRoster(GlobeData.UserName, 0, new float[] { 1f });
	}

	/// <summary>
	/// An opponent of team difficulty 1 and up (a TeamDifficultyData row), named after a random
	/// season team.
	/// </summary>
	public RosterData GetRosterData(int difficulty)
	{
		SeasonDataListSeasonData team = SeasonDataList.SeasonData[UnityEngine.Random.Range(0, SeasonDataList.SeasonData.Length)];
		return BuildRoster(team.Name, int.Parse(team.ArtID), TeamDifficultyDataList.GetTeamDifficultyLevel(difficulty));
	}

	/// <summary>
	/// Fills every place with a player of that position whose star count is drawn from starProb
	/// (entry i for i + 1 stars; the nearest count when none has it). No player is taken twice.
	/// </summary>
	private RosterData BuildRoster(string name, int artId, float[] starProb)
	{
		List<int> used = new List<int>();
		RosterData roster = new RosterData();
		roster.Name = name;
		roster.ArtId = artId;
		roster.Catcher = Pick(Of(EPlayerPosition.Catcher), starProb, used);
		roster.FirstBase = Pick(Of(EPlayerPosition.FirstBase), starProb, used);
		roster.SecondBase = Pick(Of(EPlayerPosition.SecondBase), starProb, used);
		roster.ThirdBase = Pick(Of(EPlayerPosition.ThirdBase), starProb, used);
		roster.Shortstop = Pick(Of(EPlayerPosition.Shortstop), starProb, used);
		roster.LeftField = Pick(Of(EPlayerPosition.LeftField), starProb, used);
		roster.CenterField = Pick(Of(EPlayerPosition.CenterField), starProb, used);
		roster.RightField = Pick(Of(EPlayerPosition.RightField), starProb, used);
		roster.DesignatedHitter = Pick(Of(EPlayerPosition.DesignatedHitter), starProb, used);
		roster.Sub1 = Pick(BatterDataList.Players, starProb, used);
		roster.Sub2 = Pick(BatterDataList.Players, starProb, used);
		roster.Sub3 = Pick(BatterDataList.Players, starProb, used);
		roster.Starters = new int[5];
		for (int i = 0; i < roster.Starters.Length; i++)
		{
			roster.Starters[i] = Pick(Of(EPlayerPosition.Starter), starProb, used);
		}
		roster.Relievers = new int[3];
		for (int i = 0; i < roster.Relievers.Length; i++)
		{
			roster.Relievers[i] = Pick(Of(EPlayerPosition.Reliever), starProb, used);
		}
		return roster;
	}

	private List<PlayerData> Of(EPlayerPosition position)
	{
		PlayerDataList list = position < EPlayerPosition.Starter ? BatterDataList : PitcherDataList;
		return list.Players.FindAll(p => p.PlayerPosition == position);
	}

	private int Pick(List<PlayerData> pool, float[] starProb, List<int> used)
	{
		int star = starProb.Length;
		float x = UnityEngine.Random.Range(0f, 1f);
		float sum = 0;
		for (int i = 0; i < starProb.Length; i++)
		{
			sum += starProb[i];
			if (x <= sum)
			{
				star = i + 1;
				break;
			}
		}
		List<PlayerData> nearest = new List<PlayerData>();
		int nearestGap = int.MaxValue;
		foreach (PlayerData p in pool)
		{
			if (used.Contains(p.ID))
			{
				continue;
			}
			int gap = Math.Abs(p.OverallRating - star);
			if (gap < nearestGap)
			{
				nearestGap = gap;
				nearest.Clear();
			}
			if (gap == nearestGap)
			{
				nearest.Add(p);
			}
		}
		int id = nearest[UnityEngine.Random.Range(0, nearest.Count)].ID;
		used.Add(id);
		return id;
	}

	/// <summary>
	/// A new season at difficulty level 1 to 8: the 17 season teams of that level, each placed in
	/// its district (SeasonData District 0 to 5, three places each), the user in the place left,
	/// the schedule and the standings.
	/// </summary>
	public MySeasonData GetMySeasonData(int level, SeasonType type)
	{
		MySeasonData season = new MySeasonData();
		season.Init(type);
		season.rosterData = new RosterData[17];
		int[] filled = new int[6];
		for (int team = 1; team < 18; team++)
		{
			season.rosterData[team - 1] = BuildRoster(SeasonDataList.GetSeasonTeamName(level, team - 1),
				SeasonDataList.GetArtId(level, team - 1),
				TeamDifficultyDataList.GetTeamDifficultyLevel(SeasonDataList.GetDifficulty(level, team - 1)));
			int district = SeasonDataList.GetDistrict(level, team - 1);
			int place = district * 3 + filled[district]++;
			season.districtNum[team] = place;
			season.hashNum[place] = team;
		}
		for (int district = 0; district < 6; district++)
		{
			if (filled[district] < 3)
			{
				season.districtNum[0] = district * 3 + filled[district];
				season.hashNum[district * 3 + filled[district]] = 0;
			}
		}
		season.SetSchedule(season.districtNum[0]);
		season.SetRegularRank();
		return season;
	}

	/// <summary>
	/// A new cup at difficulty 1 to 8: round r's opponent has a team difficulty between the
	/// tournament's bounds for that round.
	/// </summary>
	public MyCupData GetMyCupData(int cupDiffNum)
	{
		MyCupData cup = new MyCupData();
		cup.rosterData = new RosterData[4];
		for (int round = 0; round < 4; round++)
		{
			int difficulty = UnityEngine.Random.Range(TournamentDataList.GetMinDifficulty(cupDiffNum, round),
				TournamentDataList.GetMaxDifficulty(cupDiffNum, round) + 1);
			cup.rosterData[round] = GetRosterData(difficulty);
		}
		return cup;
	}

	/// <summary>
	/// Adds the reward to the saved team (see RewardData for the types). Does not save.
	/// </summary>
	public void GetReward(RewardData reward)
	{
		MyTeamData team = AppManager.instance.StoreManager.myTeamData;
		switch (reward.type)
		{
			case -1:
				team.batItem[reward.id] = true;
				break;
			case 0:
				AddBoosts(reward.id % 10, reward.num);
				break;
			case 1:
				team.draftNum[reward.id % 10] += reward.num;
				break;
			case 2:
				team.gem += reward.num;
				break;
			case 3:
				team.money += reward.num;
				break;
		}
	}

	/// <summary>
	/// Boost 1 auto-play, 2 ice wrap, 3 energy drink.
	/// </summary>
	private void AddBoosts(int id, int num)
	{
		MyTeamData team = AppManager.instance.StoreManager.myTeamData;
		if (id == 1)
		{
			team.autoPlayNum += num;
		}
		else if (id == 2)
		{
			team.iceWrapNum += num;
		}
		else
		{
			team.energyNum += num;
		}
	}

	/// <summary>
	/// Buys 1, 3 or 10 (type 1, 2, 3) of boost id with gems at the supplies price. Without enough
	/// gems the purchase dialog opens and the callback gets false.
	/// </summary>
	public void PurchaseBoosts(int id, int type, Action<bool> callback)
	{
		int price;
		int num;
		if (type == 1)
		{
			price = SuppliesDataList.GetPrice1(id);
			num = 1;
		}
		else if (type == 2)
		{
			price = SuppliesDataList.GetPrice2(id);
			num = 3;
		}
		else
		{
			price = SuppliesDataList.GetPrice3(id);
			num = 10;
		}
		MyTeamData team = AppManager.instance.StoreManager.myTeamData;
		if (team.gem < price)
		{
			ShellManager.instance.ShowDialogPurchase(ECurrencyType.Gem);
			callback(false);
			return;
		}
		team.gem -= price;
		AddBoosts(id, num);
		AppManager.instance.StoreManager.Save();
		callback(true);
	}

	/// <summary>
	/// Up to ten players the user has neither on the roster nor inactive, batters first.
	/// </summary>
	public List<int> GetFreeAgentIds()
	{
		List<int> owned = Owned();
		List<int> ids = new List<int>();
		foreach (PlayerData p in AllPlayers())
		{
			if (ids.Count < 10 && !owned.Contains(p.ID))
			{
				ids.Add(p.ID);
			}
		}
		return ids;
	}

	/// <summary>
	/// The player a draft pick of type 0 to 3 brings: one the user does not have, of the stars
	/// that team difficulty 2, 4, 6 or 8 gives.
	/// </summary>
	public int GetDraftPlayer(int id)
	{
		return Pick(AllPlayers(), TeamDifficultyDataList.GetTeamDifficultyLevel(2 * id + 2), Owned());
	}

	private List<PlayerData> AllPlayers()
	{
		List<PlayerData> players = new List<PlayerData>(BatterDataList.Players);
		players.AddRange(PitcherDataList.Players);
		return players;
	}

	/// <summary>
	/// The user's players: the roster and the inactive lists.
	/// </summary>
	private List<int> Owned()
	{
		MyTeamData team = AppManager.instance.StoreManager.myTeamData;
		List<int> owned = new List<int>(team.rosterData.Batters());
		owned.AddRange(team.rosterData.Starters);
		owned.AddRange(team.rosterData.Relievers);
		owned.AddRange(team.inactiveBatter);
		owned.AddRange(team.inactivePitcher);
		return owned;
	}

	/// <summary>
	/// Gives up every inactive player for one draft pick of type 3, saves, and redraws the team
	/// and store screens.
	/// </summary>
	public void TradePlayer()
	{
		MyTeamData team = AppManager.instance.StoreManager.myTeamData;
		team.inactiveBatter.Clear();
		team.inactivePitcher.Clear();
		team.draftNum[3]++;
		AppManager.instance.StoreManager.Save();
		ShellManager.instance.storeDraftMenu.Refresh();
		ShellManager.instance.UpdateMenusAfterPlayerBought();
	}

	/// <summary>
	/// Store pack sku 0 to 5 gives money and 6 to 11 gems, the amounts of Platform.coinNum.
	/// </summary>
	public void GetPurchase(int sku, Action callback)
	{
		MyTeamData team = AppManager.instance.StoreManager.myTeamData;
		if (sku < 6)
		{
			team.money += Platform.coinNum[sku];
		}
		else
		{
			team.gem += Platform.coinNum[sku];
		}
		Finish(callback);
	}

	/// <summary>
	/// The stadium purchase: a level 1 stadium, ready to collect.
	/// </summary>
	public void GetField(Action callback)
	{
		AppManager.instance.StoreManager.myTeamData.stadiumData = new StadiumData();
		Finish(callback);
	}

	/// <summary>
	/// The week sale pack: coins, gems and auto-play boosts of GlobeData.weekSaleNum.
	/// </summary>
	public void GetWeekSale(Action callback)
	{
		MyTeamData team = AppManager.instance.StoreManager.myTeamData;
		team.money += GlobeData.weekSaleNum[0];
		team.gem += GlobeData.weekSaleNum[1];
		team.autoPlayNum += GlobeData.weekSaleNum[2];
		Finish(callback);
	}

	/// <summary>
	/// Month sale tab 0 to 3: coins, gems and auto-play boosts of GlobeData.saleNum1..3, and one
	/// purchase less this month.
	/// </summary>
	public void GetMonthSale(int id, Action callback)
	{
		MyTeamData team = AppManager.instance.StoreManager.myTeamData;
		team.money += GlobeData.saleNum1[id];
		team.gem += GlobeData.saleNum2[id];
		team.autoPlayNum += GlobeData.saleNum3[id];
		team.saleData.monthTimes--;
		Finish(callback);
	}

	/// <summary>
	/// The rewarded video's prize: a gem when the video was offered for chips (AppManager.isChips),
	/// else 1500 coins, as ShellManager.FreeCoins gives.
	/// </summary>
	public void GetAdsPurchase()
	{
		MyTeamData team = AppManager.instance.StoreManager.myTeamData;
		if (AppManager.instance.isChips)
		{
			team.gem += 1;
		}
		else
		{
			team.money += 1500;
		}
		Finish(null);
	}

	/// <summary>
	/// Saves, shows the new totals in the menu's top bar and calls back.
	/// </summary>
	private void Finish(Action callback)
	{
		AppManager.instance.StoreManager.Save();
		if (ShellManager.instance != null)
		{
			ShellManager.instance.topMenu.Refresh();
		}
		if (callback != null)
		{
			callback();
		}
	}
}
