using System;

/// <summary>
/// The month sale: purchases left this month, and the month they count for.
/// </summary>
public class MySaleData
{
	public int monthTimes;
	public long monthStart;

	public void Init()
	{
		monthTimes = 1;
		monthStart = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).Ticks;
	}

	/// <summary>
	/// A new month gives back the purchases.
	/// </summary>
	public void UpdateMonth()
	{
		if (new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).Ticks != monthStart)
		{
			Init();
		}
	}

	/// <summary>
	/// Time to the end of the month, e.g. "12d 5h".
	/// </summary>
	public string RemainMonthTime()
	{
		TimeSpan left = new DateTime(monthStart).AddMonths(1) - DateTime.Now;
		return left.Days + "d " + left.Hours + "h";
	}
}
