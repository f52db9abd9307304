using System;

/// <summary>
/// One player as read from the players file by ParseData, whose header names these fields.
/// Position and Hand hold the numbers of EPlayerPosition and EHandedness, and Pitches holds a
/// pitcher's pitch types as numbers joined by ';', because ParseData reads only plain values.
/// ParseData never reads the last column, so the header ends with an unused one. Batter and
/// pitcher ids do not overlap. Ratings run from 0 to 100; OverallRating is the star count, 1 to 10.
/// </summary>
public class PlayerData
{
	public int ID;
	public string PlayerName;
	public string Photo;
	public int Position;
	public int Hand;
	public string Pitches;
	public int OverallRating;
	public int PowerRating;
	public int HittingRating;
	public int SpeedRating;
	public int ArmRating;
	public int ControlRating;
	public int StuffRating;
	public int Vitality;

	public EPlayerPosition PlayerPosition
	{
		get { return (EPlayerPosition)Position; }
	}

	public EHandedness Handedness
	{
		get { return (EHandedness)Hand; }
	}

	public EPitchType[] PitchTypes
	{
		get
		{
			if (string.IsNullOrEmpty(Pitches))
			{
				return new EPitchType[0];
			}
			return Array.ConvertAll(Pitches.Split(';'), s => (EPitchType)int.Parse(s));
		}
	}

	public bool IsBatter()
	{
		return PlayerPosition < EPlayerPosition.Starter;
	}
}
