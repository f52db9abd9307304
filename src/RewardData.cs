/// <summary>
/// A reward. type: -1 bat (id = bat id), 0 boost (id % 10: 1 auto-play, 2 ice wrap, 3 energy
/// drink), 1 draft pick (id % 10: 1 to 3), 2 gems, 3 money; num is the amount.
/// </summary>
public class RewardData
{
	public int type;
	public int id;
	public int num;
}
