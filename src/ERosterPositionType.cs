/// <summary>
/// Where a player sits on a roster: the nine lineup places, three substitutes, the pitching staff,
/// or off the roster (Inactive).
/// </summary>
public enum ERosterPositionType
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
	Sub,
	Starter,
	Reliever,
	Inactive
}
