/// <summary>
/// How a pitch moves: fast with little break, or slower with more break.
/// </summary>
public enum EPitchStyle
{
	FastMovement,
	BreakingMovement
}
