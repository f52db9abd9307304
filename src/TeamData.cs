/// <summary>
/// Holds one team's in-game state, including stats, batting order, pitcher use and counts.
/// GetPitcherVitality clamps current vitality at 0, then scales it with integer division: by 5/16
/// for a starting pitcher, otherwise by 5/8. For example, vitality 80 gives 25 for a starter and 50
/// otherwise.
/// </summary>
public class TeamData : RWData {
	public Stats TeamStats = new Stats();
	public DictionaryOfStats PlayerStats = new DictionaryOfStats();

	public string UserName {get;set;}
	public int[] BattingOrder {get;set;}
	public int Pitcher {get;set;}
	public int NextBatterSlot {get;set;}
	public int[] UsedPitchers {get;set;}
	public int[] UsedSubs {get;set;}
	public int CurrentPitcherVitality {get;set;}
	public int PotentialWinningPitcher;
	public int PotentialLosingPitcher;
	public int PotentialSavePitcher;
	public int CurrentPitcherInningsPitched;
	public int pitchesNum {get;set;}
	public int hitNum;
	public int errorNum;
	public RosterData RosterData {get;set;}

	public int GetPitcherVitality(){
		int vitality = CurrentPitcherVitality;
		if(vitality < 0) vitality = 0;

		if(AppManager.instance.StorageManager.GetPlayerByID(Pitcher).PlayerPosition == EPlayerPosition.Starter){
			return vitality*5/16;
		}
		else{
			return vitality*5/8;
		}
	}
}
