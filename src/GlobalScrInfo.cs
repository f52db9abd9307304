using UnityEngine;

/// <summary>
/// The UI is laid out for 800x480 and scaled to the screen height.
/// </summary>
public static class GlobalScrInfo
{
	/// <summary>
	/// UI width over 800; 1 on an 800x480 screen, more on wider ones.
	/// </summary>
	public static float screenWidthFit
	{
		get { return Screen.width * 480f / Screen.height / 800f; }
	}

	/// <summary>
	/// UI units per screen pixel.
	/// </summary>
	public static float pixelAdjust
	{
		get { return 480f / Screen.height; }
	}
}
