/// <summary>
/// Sound effects and music. AudioManager plays the source whose soundIds entry matches.
/// </summary>
public enum SoundIds
{
	BallLand,
	BatterSwingStrong,
	BatterSwingWeak,
	Batting,
	BattingBigHit,
	BattingBunt,
	BattingTip,
	BgmMenu,
	BgmTransfer,
	ButtonBack,
	ButtonClick,
	CatcherMitt,
	CatcherMitt3,
	CrowdBatting2,
	CrowdBigHit2,
	CrowdBoo2,
	CrowdBooShort,
	CrowdHit,
	DraftProceed,
	GetNewPlayer,
	PitcherStrong,
	PitcherWeak,
	PurchaseSuccess
}
