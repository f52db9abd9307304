/// <summary>
/// A player's own position. Values before Starter are batters; Starter and Reliever are pitchers.
/// </summary>
public enum EPlayerPosition
{
	Catcher,
	FirstBase,
	SecondBase,
	ThirdBase,
	Shortstop,
	LeftField,
	CenterField,
	RightField,
	DesignatedHitter,
	Starter,
	Reliever
}
