using System.Collections.Generic;

/// <summary>
/// A team's roster: name, logo, the nine lineup places, three substitutes and the pitching staff,
/// each held as a player id.
/// </summary>
public class RosterData
{
	public string Name;
	public int ArtId;

	public int Catcher;
	public int FirstBase;
	public int SecondBase;
	public int ThirdBase;
	public int Shortstop;
	public int LeftField;
	public int CenterField;
	public int RightField;
	public int DesignatedHitter;
	public int Sub1;
	public int Sub2;
	public int Sub3;

	/// <summary>
	/// Five starting pitchers and three relievers.
	/// </summary>
	public int[] Starters;
	public int[] Relievers;

	private static PlayerData Get(int id)
	{
		return AppManager.instance.StorageManager.GetPlayerByID(id);
	}

	/// <summary>
	/// The twelve batters: the lineup in field order, then the substitutes.
	/// </summary>
	public int[] Batters()
	{
		return new int[] { Catcher, FirstBase, SecondBase, ThirdBase, Shortstop, LeftField, CenterField, RightField, DesignatedHitter, Sub1, Sub2, Sub3 };
	}

	/// <summary>
	/// Puts each of the two players in the other's place; a player not on the roster leaves his
	/// place to the other.
	/// </summary>
	public void Swap(int id1, int id2)
	{
		for (EPlayerPosition p = EPlayerPosition.Catcher; p <= EPlayerPosition.DesignatedHitter; p++)
		{
			Swap(ref Slot(p), id1, id2);
		}
		Swap(ref Sub1, id1, id2);
		Swap(ref Sub2, id1, id2);
		Swap(ref Sub3, id1, id2);
		Swap(Starters, id1, id2);
		Swap(Relievers, id1, id2);
	}

	/// <summary>
	/// Swaps the two players in a list of places, such as an inactive list.
	/// </summary>
	public static void Swap(IList<int> ids, int id1, int id2)
	{
		for (int i = 0; i < ids.Count; i++)
		{
			int id = ids[i];
			Swap(ref id, id1, id2);
			ids[i] = id;
		}
	}

	private static void Swap(ref int place, int id1, int id2)
	{
		if (place == id1)
		{
			place = id2;
		}
		else if (place == id2)
		{
			place = id1;
		}
	}

	/// <summary>
	/// Mean of power, hitting and speed over the nine lineup batters.
	/// </summary>
	public float GetAvgBat()
	{
		int[] lineup = { Catcher, FirstBase, SecondBase, ThirdBase, Shortstop, LeftField, CenterField, RightField, DesignatedHitter };
		float sum = 0;
		foreach (int id in lineup)
		{
			PlayerData p = Get(id);
			sum += p.PowerRating + p.HittingRating + p.SpeedRating;
		}
		return sum / (3 * lineup.Length);
	}

	/// <summary>
	/// Mean of arm, control and stuff over the starting pitchers.
	/// </summary>
	public float GetAvgPitch()
	{
		float sum = 0;
		foreach (int id in Starters)
		{
			PlayerData p = Get(id);
			sum += p.ArmRating + p.ControlRating + p.StuffRating;
		}
		return sum / (3 * Starters.Length);
	}

	/// <summary>
	/// A new batter takes his position if he rates higher than the player there; whoever is left
	/// over takes the weakest substitute place if he rates higher than that substitute. A new
	/// pitcher replaces the weakest starter or reliever if he rates higher. A player pushed off the
	/// roster goes to the user's inactive list. Returns false, with Inactive, when the new player
	/// finds no place; the caller then decides where he goes.
	/// </summary>
	public bool ReorganizeNewlyAcquiredPlayerOntoRosterAsMakesSense(int id, out ERosterPositionType newRosterPos)
	{
		PlayerData player = Get(id);
		newRosterPos = ERosterPositionType.Inactive;
		int left;
		if (player.IsBatter())
		{
			left = Place(ref Slot(player.PlayerPosition), id);
			if (left != id)
			{
				newRosterPos = (ERosterPositionType)player.PlayerPosition;
			}
			int before = left;
			left = Place(ref WeakestSub(), left);
			if (before == id && left != id)
			{
				newRosterPos = ERosterPositionType.Sub;
			}
		}
		else
		{
			bool starter = player.PlayerPosition == EPlayerPosition.Starter;
			int[] staff = starter ? Starters : Relievers;
			int weakest = 0;
			for (int i = 1; i < staff.Length; i++)
			{
				if (Get(staff[i]).OverallRating < Get(staff[weakest]).OverallRating)
				{
					weakest = i;
				}
			}
			left = Place(ref staff[weakest], id);
			if (left != id)
			{
				newRosterPos = starter ? ERosterPositionType.Starter : ERosterPositionType.Reliever;
			}
		}
		if (left == id)
		{
			return false;
		}
		AppManager.instance.StoreManager.myTeamData.AddInactivePlayer(left);
		return true;
	}

	/// <summary>
	/// Puts id in the place if he rates higher than its player, and returns whoever is left out.
	/// </summary>
	private static int Place(ref int place, int id)
	{
		if (Get(id).OverallRating <= Get(place).OverallRating)
		{
			return id;
		}
		int old = place;
		place = id;
		return old;
	}

	private ref int Slot(EPlayerPosition position)
	{
		switch (position)
		{
			case EPlayerPosition.Catcher: return ref Catcher;
			case EPlayerPosition.FirstBase: return ref FirstBase;
			case EPlayerPosition.SecondBase: return ref SecondBase;
			case EPlayerPosition.ThirdBase: return ref ThirdBase;
			case EPlayerPosition.Shortstop: return ref Shortstop;
			case EPlayerPosition.LeftField: return ref LeftField;
			case EPlayerPosition.CenterField: return ref CenterField;
			case EPlayerPosition.RightField: return ref RightField;
			default: return ref DesignatedHitter;
		}
	}

	private ref int WeakestSub()
	{
		int s1 = Get(Sub1).OverallRating, s2 = Get(Sub2).OverallRating, s3 = Get(Sub3).OverallRating;
		if (s1 <= s2 && s1 <= s3)
		{
			return ref Sub1;
		}
		if (s2 <= s3)
		{
			return ref Sub2;
		}
		return ref Sub3;
	}
}
