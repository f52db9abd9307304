using System;
using UnityEngine;

/// <summary>
/// The batter at the plate.
/// </summary>
public class Batter : Player
{
	public PlayerData Data;

	public Transform Bat;

	public void StartSwing()
	{
		throw new NotImplementedException("later issue");
	}

	public void StartBunt()
	{
		throw new NotImplementedException("later issue");
	}
}
