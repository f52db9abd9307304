using System;

/// <summary>
/// Counted statistics, one number per EStats value.
/// </summary>
public class Stats
{
	public int[] Values = new int[Enum.GetValues(typeof(EStats)).Length];

	public int Get(EStats stats)
	{
		return Values[(int)stats];
	}

	public void Add(EStats stats, int num)
	{
		Values[(int)stats] += num;
	}
}
