/// <summary>
/// The running cup: the opponent of each of the four rounds and the current round, 0 to 3.
/// </summary>
public class MyCupData
{
	public RosterData[] rosterData;
	public int roundNum;
}
