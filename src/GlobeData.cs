/// <summary>
/// Game-wide settings and tables, and the scene routing state.
/// </summary>
public static class GlobeData
{
	/// <summary>
	/// The user's team name; no opponent may share it.
	/// </summary>
	public static string UserName = "My Team";

	/// <summary>
	/// True until the platform timer has run out once.
	/// </summary>
	public static bool isFirst = true;

	/// <summary>
	/// Scene after loading: 0 menu, 1 match, 2 batting challenge.
	/// </summary>
	public static int nextScene = 0;

	/// <summary>
	/// Menu after a match: 0 main, 1 kick, 2 season, 3 cup.
	/// </summary>
	public static int nextMenu = 0;

	public const int ClothNum = 6;
	public const int BatNum = 6;
	public const int MaxLevel = 10;

	public static int UniformHomeID = 1;
	public static int UniformVisitingID = 2;

	/// <summary>
	/// Extra coins per game by difficulty 0 to 8.
	/// </summary>
	public static int[] GameDiffcultRewradNum = { 0, 10, 20, 30, 40, 50, 60, 70, 80 };

	/// <summary>
	/// Five chances per season difficulty 1 to 8 (draft pick 1, 2, 3, ice wrap, energy drink);
	/// the rest of each row gives an energy drink too.
	/// </summary>
	public static float[] PlayoffsRewardProb = {
		0.20f, 0.10f, 0.05f, 0.30f, 0.30f,
		0.20f, 0.10f, 0.05f, 0.30f, 0.30f,
		0.20f, 0.15f, 0.05f, 0.30f, 0.25f,
		0.20f, 0.15f, 0.05f, 0.30f, 0.25f,
		0.20f, 0.15f, 0.10f, 0.25f, 0.25f,
		0.20f, 0.15f, 0.10f, 0.25f, 0.25f,
		0.20f, 0.20f, 0.10f, 0.25f, 0.20f,
		0.20f, 0.20f, 0.15f, 0.25f, 0.20f
	};

	/// <summary>
	/// Wins that take playoff round 1 to 3 (index 0 unused): best of 3, 5 and 7, and in a short
	/// season best of 1, 3 and 3.
	/// </summary>
	public static int[] FinalGameNum = { 0, 2, 3, 4 };
	public static int[] FinalShortGameNum = { 0, 1, 2, 2 };

	/// <summary>
	/// Opponent pool of each long-season game: 0 district rival, 1 same league, 2 other league;
	/// 12, 12 and 6 games, the sizes of the pools.
	/// </summary>
	public static int[] SeasonSchedule = {
		0, 1, 0, 1, 2,
		0, 1, 0, 1, 2,
		0, 1, 0, 1, 2,
		0, 1, 0, 1, 2,
		0, 1, 0, 1, 2,
		0, 1, 0, 1, 2
	};
	public static int[] SeasonShortSchedule = { 0, 1, 0, 1, 2, 0, 1, 2 };

	/// <summary>
	/// Date of long-season game 1 to 48 (30 regular games and up to 15 playoff games), one game
	/// every three days from April 3.
	/// </summary>
	public static int[] SeasonDay = {
		3, 6, 9, 12, 15, 18, 21, 24, 27, 30, 3, 6, 9, 12, 15, 18, 21, 24, 27, 30,
		2, 5, 8, 11, 14, 17, 20, 23, 26, 29, 2, 5, 8, 11, 14, 17, 20, 23, 26, 29,
		1, 4, 7, 10, 13, 16, 19, 22
	};
	public static int[] SeasonMonth = {
		4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5,
		6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7,
		8, 8, 8, 8, 8, 8, 8, 8
	};

	/// <summary>
	/// Long-season date slot (1-based) of short-season game 1 to 16 (8 regular games and up to 7
	/// playoff games).
	/// </summary>
	public static int[] ShortDateNum = { 1, 5, 9, 13, 17, 21, 25, 29, 31, 32, 33, 34, 35, 36, 37, 38 };

	/// <summary>
	/// Vitality a pitch costs, by its pitchDifficulty 0 to 4.
	/// </summary>
	public static int[] PitchVitality = { 1, 2, 3, 4, 5 };

	/// <summary>
	/// Star totals of the inactive players; [3] opens the trade for a draft pick.
	/// </summary>
	public static int[] InactivePlayerStarNum = { 5, 10, 15, 20 };

	/// <summary>
	/// Gems collected per day at stadium level 1 to 10, and the gems to go up from level 1 to 9
	/// (index 0 unused).
	/// </summary>
	public static int[] fieldGet = { 0, 5, 6, 7, 8, 9, 10, 12, 14, 16, 20 };
	public static int[] fieldGem = { 0, 50, 100, 150, 200, 250, 300, 350, 400, 450 };

	/// <summary>
	/// One hour in ticks: how long a cup reward offer lasts.
	/// </summary>
	public static long hourTime = 36000000000L;

	/// <summary>
	/// Month sale tab 0 to 3: coins, gems and auto-play boosts.
	/// </summary>
	public static int[] saleNum1 = { 20000, 50000, 120000, 200000 };
	public static int[] saleNum2 = { 100, 250, 600, 1000 };
	public static int[] saleNum3 = { 1, 3, 6, 10 };

	/// <summary>
	/// Week sale pack: coins, gems and auto-play boosts.
	/// </summary>
	public static int[] weekSaleNum = { 30000, 150, 3 };

	/// <summary>
	/// A free agent's price in coins for each star.
	/// </summary>
	public static int freeAgentStarPrice = 1000;

	/// <summary>
	/// Sprite of boost 1 to 3 (auto-play, ice wrap, energy drink).
	/// </summary>
	public static string[] spriteNameBoosts = { "boost_autoplay", "boost_icewrap", "boost_energy" };

	/// <summary>
	/// Daily bonus rows of seven days: reward ID, type (as RewardData.type) and amount. Boost and
	/// draft IDs are 1 to 3.
	/// </summary>
	public static int[][] dailyBonusID = {
		new int[] { 0, 1, 0, 3, 0, 1, 0 },
		new int[] { 0, 2, 0, 3, 0, 2, 0 },
		new int[] { 0, 1, 0, 2, 0, 3, 0 }
	};
	public static int[][] dailyBonusType = {
		new int[] { 3, 0, 3, 0, 2, 1, 2 },
		new int[] { 3, 0, 3, 0, 2, 1, 2 },
		new int[] { 3, 0, 3, 0, 2, 1, 2 }
	};
	public static int[][] dailyBonusNum = {
		new int[] { 500, 1, 1000, 1, 5, 1, 10 },
		new int[] { 800, 1, 1500, 2, 8, 1, 15 },
		new int[] { 1000, 2, 2000, 2, 10, 1, 20 }
	};
}
