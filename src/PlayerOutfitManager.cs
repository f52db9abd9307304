using UnityEngine;

/// <summary>
/// Dresses the players on the field in the two teams' uniforms.
/// </summary>
public class PlayerOutfitManager : MonoInstance<PlayerOutfitManager>
{
	/// <summary>
	/// homeAtBat tells which side bats: the batter and runners wear its uniform, the fielders the
	/// other one.
	/// </summary>
	public void TransitionClothes(int homeUniformId, int visitingUniformId, bool homeAtBat)
	{
		FieldingManager field = FieldingManager.instance;
		int batting = homeAtBat ? homeUniformId : visitingUniformId;
		int fielding = homeAtBat ? visitingUniformId : homeUniformId;
		field.Pitcher.Uniform = fielding;
		foreach (Fielder fielder in field.defendingPlayers)
		{
			fielder.Uniform = fielding;
		}
		field.Batter.Uniform = batting;
		foreach (Runner runner in field.runners)
		{
			runner.Uniform = batting;
		}
	}
}
