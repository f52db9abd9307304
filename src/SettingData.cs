/// <summary>
/// Persisted player settings: innings per game, a first-start and first-finish flag for each mode,
/// music, sound and notification switches, and the SettingData preferences key.
/// </summary>
public class SettingData: RWData {
	public int gameInnings;
	public bool moreGames;
	public bool FirstSeasonGameStart;
	public bool FirstSeasonGameFinish;
	public bool FirstCupGameStart;
	public bool FirstCupGameFinish;
	public bool FirstQuickGameStart;
	public bool FirstQuickGameFinish;
	public bool FirstBatterChallengeStart;
	public bool FirstBatterChallengeFinish;
	public bool FirstDraftPick;
	public int musicOn = 248;
	public int soundOn = 248;
	public bool notification = true;
	public static readonly string prefsKey = "SettingData";
}
