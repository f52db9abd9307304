using UnityEngine;

public static class GlobalDefine
{
	/// <summary>
	/// A screen whose short side is under 480 pixels.
	/// </summary>
	public static bool IsSmallPhone()
	{
		return System.Math.Min(Screen.width, Screen.height) < 480;
	}
}
