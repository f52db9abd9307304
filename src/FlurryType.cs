/// <summary>
/// Analytics event names, sent to the phone as their number.
/// </summary>
public enum FlurryType
{
	Ads_show,
	ClaimCount,
	CupResult,
	CupStart,
	Finished,
	FirstBatterChallengeFinish,
	FirstBatterChallengeStart,
	FirstCupGameFinish,
	FirstCupGameStart,
	FirstQuickGameFinish,
	FirstQuickGameStart,
	FirstSeasonGameFinish,
	FirstSeasonGameStart,
	GameFinish,
	GameWin,
	ItemPurchase,
	ItemUse,
	LTO_Level,
	LTO_show,
	LTO_success,
	Level,
	LevelLevel,
	More_Game,
	Purchase,
	SeasonBigIndexFinish,
	SeasonBigIndexStart,
	SeasonFinish,
	SeasonGameFinish,
	SeasonRank,
	SeasonResult,
	SeasonSmallIndexFinish,
	SeasonSmallIndexStart,
	Step
}
