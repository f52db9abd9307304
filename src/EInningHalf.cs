/// <summary>
/// Top is 0, the default of a new scoreboard. Visitors bat in the top half.
/// </summary>
public enum EInningHalf
{
	Top = 0,
	Bottom = 1
}
