using System;
using UnityEngine;

/// <summary>
/// Dresses the players on the field in the two teams' uniforms.
/// </summary>
public class PlayerOutfitManager : MonoInstance<PlayerOutfitManager>
{
	/// <summary>
	/// homeAtBat tells which side bats, so which uniform the fielders wear.
	/// </summary>
	public void TransitionClothes(int homeUniformId, int visitingUniformId, bool homeAtBat)
	{
		throw new NotImplementedException("later issue");
	}
}
