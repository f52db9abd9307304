using System;
using UnityEngine;

/// <summary>
/// A player of the fielding side; FieldingManager.defendingPlayers holds them by position (0 P,
/// 1 C, 2 1B, 3 2B, 4 3B, 5 SS, 6 LF, 7 CF, 8 RF).
/// </summary>
public class Fielder : Player
{
	/// <summary>
	/// The catcher takes the pitch at the target spot on the 0..4 grid.
	/// </summary>
	public void CatcherCatchBall(float horizontalTarget, float verticalTarget, Ball ball)
	{
		throw new NotImplementedException("later issue");
	}
}
