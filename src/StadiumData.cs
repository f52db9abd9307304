using System;

/// <summary>
/// The user's stadium, level 1 to 10. Its gems can be collected once a day.
/// </summary>
public class StadiumData
{
	public int level = 1;
	public long readyTime;

	public bool IsReady()
	{
		return DateTime.Now.Ticks >= readyTime;
	}

	/// <summary>
	/// The next collection opens at the start of the next day.
	/// </summary>
	public void SetTime()
	{
		readyTime = DateTime.Today.AddDays(1).Ticks;
	}
}
