/// <summary>
/// A finished season or cup waiting for its reward screen. type: 0 regular season, 1 playoffs,
/// 2 cup. rank: for the regular season the district place 1 to 3; for the playoffs the round lost
/// 1 to 3, or 4 for the title; for the cup the round lost plus one 1 to 4, or 5 for the cup.
/// </summary>
public class MatchResultData
{
	public int type;
	public int rank;
	public int winNum;
	public bool isFinal;
	public bool isShort;
}
