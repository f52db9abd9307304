using System.Xml.Serialization;

/// <summary>
/// One match: both teams, the scoreboard and the match settings. Visitors bat in the top half.
/// The user's team is the one whose UserName is GlobeData.UserName.
/// </summary>
public class GameData
{
	public string ID { get; set; }
	public EMatchType Matchup { get; set; }
	public EMatchInnings MatchInnings { get; set; }
	public EPlayStyle PlayStyle { get; set; }
	public TeamData HomeTeam { get; set; }
	public TeamData VisitingTeam { get; set; }
	public ScoreboardData Scoreboard { get; set; }

	[XmlIgnore]
	public TeamData HittingTeam
	{
		get { return Scoreboard.InningHalf == EInningHalf.Top ? VisitingTeam : HomeTeam; }
	}

	[XmlIgnore]
	public TeamData PitchingTeam
	{
		get { return Scoreboard.InningHalf == EInningHalf.Top ? HomeTeam : VisitingTeam; }
	}

	/// <summary>
	/// Bases 1 to 3; an empty base holds -1.
	/// </summary>
	public bool ManOnBase(int num)
	{
		if (num == 1)
		{
			return Scoreboard.PlayerOnFirst != -1;
		}
		if (num == 2)
		{
			return Scoreboard.PlayerOnSecond != -1;
		}
		return Scoreboard.PlayerOnThird != -1;
	}

	public bool IsCurrentUserVisitingTeam()
	{
		return VisitingTeam.UserName == GlobeData.UserName;
	}

	public bool IsPlayerWin()
	{
		if (IsCurrentUserVisitingTeam())
		{
			return Scoreboard.VisitingTeamScore > Scoreboard.HomeTeamScore;
		}
		return Scoreboard.HomeTeamScore > Scoreboard.VisitingTeamScore;
	}

	/// <summary>
	/// Asked after the third out of a half inning. From the last scheduled inning on, the game ends
	/// after the top half if the home team leads, and after the bottom half unless the score is
	/// tied; a tie goes to extra innings.
	/// </summary>
	public bool IsGameNowOver()
	{
		int innings = 9;
		if (MatchInnings == EMatchInnings.one)
		{
			innings = 1;
		}
		else if (MatchInnings == EMatchInnings.three)
		{
			innings = 3;
		}
		else if (MatchInnings == EMatchInnings.six)
		{
			innings = 6;
		}
		if (Scoreboard.Inning < innings)
		{
			return false;
		}
		if (Scoreboard.InningHalf == EInningHalf.Top)
		{
			return Scoreboard.HomeTeamScore > Scoreboard.VisitingTeamScore;
		}
		return Scoreboard.HomeTeamScore != Scoreboard.VisitingTeamScore;
	}
}
