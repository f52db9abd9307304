using UnityEngine;

/// <summary>
/// Text and icon helpers for players, games and times.
/// </summary>
public static class PlayerUtils
{
	/// <summary>
	/// Highest OverallRating (star count).
	/// </summary>
	const int MaxStars = 10;

	public static string Abbr(EPlayerPosition position)
	{
		switch (position)
		{
		case EPlayerPosition.Catcher: return "C";
		case EPlayerPosition.FirstBase: return "1B";
		case EPlayerPosition.SecondBase: return "2B";
		case EPlayerPosition.ThirdBase: return "3B";
		case EPlayerPosition.Shortstop: return "SS";
		case EPlayerPosition.LeftField: return "LF";
		case EPlayerPosition.CenterField: return "CF";
		case EPlayerPosition.RightField: return "RF";
		case EPlayerPosition.DesignatedHitter: return "DH";
		case EPlayerPosition.Starter: return "SP";
		default: return "RP";
		}
	}

	/// <summary>
	/// The nine lineup places read as the positions of the same name.
	/// </summary>
	public static string Abbr(ERosterPositionType position)
	{
		switch (position)
		{
		case ERosterPositionType.Sub: return "SUB";
		case ERosterPositionType.Starter: return "SP";
		case ERosterPositionType.Reliever: return "RP";
		case ERosterPositionType.Inactive: return "INACTIVE";
		default: return Abbr((EPlayerPosition)System.Enum.Parse(typeof(EPlayerPosition), position.ToString()));
		}
	}

	/// <summary>
	/// Batter and pitcher ids do not overlap, so an id is a batter's when the batter list has it.
	/// </summary>
	public static bool isBatter(int id)
	{
		return AppManager.instance.StorageManager.BatterDataList.getByID(id) != null;
	}

	/// <summary>
	/// Shows the first overall stars and hides the rest.
	/// </summary>
	public static void SetStar(UISprite[] stars, int overall)
	{
		for (int i = 0; i < stars.Length; i++)
		{
			stars[i].gameObject.SetActiveRecursively(i < overall);
		}
	}

	/// <summary>
	/// Shows one card background, higher ratings taking later ones; with 3 backgrounds, 1-4 stars
	/// give bg[0], 5-7 bg[1] and 8-10 bg[2].
	/// </summary>
	public static void SetPlayerBg(UISprite[] bg, int overall)
	{
		int index = System.Math.Clamp((overall - 1) * bg.Length / MaxStars, 0, bg.Length - 1);
		for (int i = 0; i < bg.Length; i++)
		{
			bg[i].gameObject.SetActiveRecursively(i == index);
		}
	}

	/// <summary>
	/// 1st, 2nd, 3rd, 4th ... 11th, 12th, 13th ... 21st.
	/// </summary>
	public static string Ordinalize(int num)
	{
		if (num % 100 >= 11 && num % 100 <= 13)
		{
			return num + "th";
		}
		switch (num % 10)
		{
		case 1:
			return num + "st";
		case 2:
			return num + "nd";
		case 3:
			return num + "rd";
		default:
			return num + "th";
		}
	}

	public static string GetGameNum(int gameNum)
	{
		return Ordinalize(gameNum) + " Game";
	}

	/// <summary>
	/// Cup rounds 0 to 3.
	/// </summary>
	public static string GetCupRound(int roundNum)
	{
		string[] names = { "First Round", "Second Round", "Semifinal", "Final" };
		return names[roundNum];
	}

	/// <summary>
	/// Seconds as hh:mm:ss, e.g. 3725 gives 01:02:05; below 0 shows 00:00:00.
	/// </summary>
	public static string getSpeTime(int seconds)
	{
		seconds = System.Math.Max(seconds, 0);
		return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / 3600, seconds / 60 % 60, seconds % 60);
	}

	/// <summary>
	/// e.g. "Top 3rd", "Bottom 9th".
	/// </summary>
	public static string GetInning(int inning, EInningHalf half)
	{
		return (half == EInningHalf.Top ? "Top " : "Bottom ") + Ordinalize(inning);
	}
}
