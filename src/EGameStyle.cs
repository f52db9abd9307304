/// <summary>
/// The user's part in the current half inning: batting (HitBall) or pitching (ThrowBall).
/// </summary>
public enum EGameStyle
{
	HitBall,
	ThrowBall
}
