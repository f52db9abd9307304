/// <summary>
/// What the next pitch starts with: the same batter (Nothing), the next batter (ChangeBatter), or a
/// new half inning (InningOfStart).
/// </summary>
public enum EPlayStyle
{
	Nothing,
	ChangeBatter,
	InningOfStart
}
