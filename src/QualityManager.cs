/// <summary>
/// Device quality. LOW skips UI animation, some menus and effects; ordered so callers may compare
/// with &lt; and &gt;.
/// </summary>
public static class QualityManager
{
	public enum EQuality
	{
		LOW,
		MID,
		HIGH,
	}

	public static EQuality CurrentQuality = EQuality.HIGH;
}
