/// <summary>
/// Draft store timer: the time, in ticks, that SetThreeDay set (three days after the first run).
/// </summary>
public class DraftTypeData
{
	public long threeDayTime;

	public void SetThreeDay(long ticks)
	{
		threeDayTime = ticks;
	}
}
