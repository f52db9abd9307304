/// <summary>
/// Quick games: the opponent's difficulty, 1 to 8.
/// </summary>
public class MyQuickData
{
	public int difficulty = 1;

	/// <summary>
	/// A win raises the difficulty and a loss lowers it, within 1 to 8.
	/// </summary>
	public void SetReslut(bool win)
	{
		if (win)
		{
			if (difficulty < 8)
			{
				difficulty++;
			}
		}
		else if (difficulty > 1)
		{
			difficulty--;
		}
	}
}
