/*
 * Starts the game on a fresh save and checks the loaded StorageManager tables through the getters
 * the game calls: levels, tournaments, reward packs, team difficulties, seasons, supplies, daily
 * tasks, pitch types, bats, and players looked up by ID from the starting roster. The second test
 * loads everything under the German culture, which writes decimals with a comma, and checks that
 * decimal fields still come out as their dot-written values.
 */
using System.Globalization;
using Xunit;

/// <summary>
/// The tables and the players file, as AppManager loads them at the start.
/// </summary>
public class DataTests
{
	[Fact]
	public void TheTablesAndThePlayersFileLoadAndAnswerTheGettersTheCodeUses()
	{
		StartTests.Run(StartTests.NewSave());
		StorageManager data = AppManager.instance.StorageManager;

		for (int level = 1; level < GlobeData.MaxLevel; level++)
		{
			// Each level below the top must have exactly three level-up entries and a non-empty
			// info text.
			Assert.Equal(3, data.LevelDataList.GetLevelUp(level).Length);
			Assert.False(string.IsNullOrEmpty(data.LevelDataList.GetInfo(level, 1)));
		}
		// The top level has no level after it, so GetLevelUp gives null there.
		Assert.Null(data.LevelDataList.GetLevelUp(GlobeData.MaxLevel));
		for (int level = 1; level <= 8; level++)
		{
			Assert.True(data.TournamentDataList.GetEntryFeeNum(level) > 0);
			// TournamentData is indexed from 0, so level 1 reads entry 0; its FirstDifficultyTop
			// text, parsed, must equal GetMaxDifficulty(level, 0).
			Assert.Equal(int.Parse(data.TournamentDataList.TournamentData[level - 1].FirstDifficultyTop), data.TournamentDataList.GetMaxDifficulty(level, 0));
			Assert.NotNull(data.RewardsPackDataList.GetReward(data.TournamentDataList.GetRewardPack(level)));
			Assert.Equal(10, data.TeamDifficultyDataList.GetTeamDifficultyLevel(level).Length);
			// Every level must name a team for each index from 0 to 16.
			for (int team = 0; team < 17; team++)
			{
				Assert.False(string.IsNullOrEmpty(data.SeasonDataList.GetSeasonTeamName(level, team)));
			}
		}
		Assert.NotNull(data.RewardsPackDataList.GetReward(9));
		for (int id = 1; id <= 3; id++)
		{
			Assert.True(data.SuppliesDataList.GetPrice1(id) > 0);
		}
		for (int id = 0; id < data.DailyTaskDataList.DailyTaskData.Length; id++)
		{
			Assert.NotNull(data.DailyTaskDataList.GetDailyTask(id));
			Assert.True(data.DailyTaskDataList.GetTotalNumofTask(id) > 0);
			Assert.NotNull(data.RewardsPackDataList.GetReward(int.Parse(data.DailyTaskDataList.DailyTaskData[id].RewardPackId)));
		}
		foreach (EPitchType pitch in System.Enum.GetValues(typeof(EPitchType)))
		{
			// Each pitch type must map to a valid index into GlobeData.PitchVitality.
			Assert.InRange(data.PitchTypeDataList.GetDiffNum((int)pitch), 0, GlobeData.PitchVitality.Length - 1);
		}
		Assert.True(data.BatDataList.GetArtId(1) > 0);

		RosterData roster = AppManager.instance.StoreManager.myTeamData.rosterData;
		PlayerData catcher = data.GetPlayerByID(roster.Catcher);
		Assert.True(catcher.IsBatter());
		// Assert.Same checks that GetPlayerByID gives the very object held in the batter list, not
		// an equal one.
		Assert.Same(catcher, data.BatterDataList.getByID(roster.Catcher));
		Assert.True(PlayerUtils.isBatter(roster.Catcher));
		PlayerData starter = data.GetPlayerByID(roster.Starters[0]);
		Assert.False(starter.IsBatter());
		Assert.Same(starter, data.PitcherDataList.getByID(roster.Starters[0]));
		// An ID matching no player gives null rather than throwing.
		Assert.Null(data.GetPlayerByID(-5));
	}

	[Fact]
	public void TheTablesReadTheirDecimalsWithADotWhateverTheDevicesCulture()
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		// In de-DE the decimal separator is a comma, so a parse that followed the current culture
		// would misread a field written as 0.3.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			StartTests.Run(StartTests.NewSave());
			StorageManager data = AppManager.instance.StorageManager;
			Assert.Equal(0.3f, data.RewardsPackDataList.RewardsPackData[0].itemProb[0]);
			Assert.Equal(0.3f, data.TeamDifficultyDataList.GetTeamDifficultyLevel(1)[0]);
			Assert.Equal(1.05f, data.PitchTypeDataList.GetTimePct(1));
		}
		finally
		{
			// Restored in finally so later tests run under the culture they started with, even
			// when an assertion fails.
			CultureInfo.CurrentCulture = culture;
		}
	}
}
