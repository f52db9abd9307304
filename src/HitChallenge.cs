using UnityEngine;

/// <summary>
/// The batting challenge scene.
/// </summary>
public class HitChallenge : MonoInstance<HitChallenge>
{
	/// <summary>
	/// Whether the current hit is a home run.
	/// </summary>
	public bool isHomeRun;
}
