/// <summary>
/// Level-up and daily task kinds. The numbers are the TaskType / upgradeConN codes of the data
/// files, so they must not change.
/// </summary>
public enum ETask
{
	Behavior = 0,
	BehaviorGame = 1,
	BehaviorIn2Strike = 2,
	BehaviorInFallOut = 3,
	CupRound = 4,
	Draft = 5,
	HitStreakInChallenge = 6,
	PitchesStrikeOut = 7,
	RegluarSeason = 8,
	ScoreInChallenge = 9,
	Scores = 10,
	ScoresByBehavior = 11,
	ScoresPerGame = 12,
	SeasonFianl = 13,
	SeasonRank = 14,
	Shutout = 15,
	ShutoutAndScores = 16,
	StrikeOutInBasesLoaded = 17,
	WinGame = 18
}
