using UnityEngine;

/// <summary>
/// Debug settings for GameplayManager.TestHit: every swing becomes contact with this angle and
/// result.
/// </summary>
public class TestHit : MonoBehaviour
{
	public bool isBunt;

	public float hitAngle;

	public BaseballSim.EHitResult hitResult;
}
