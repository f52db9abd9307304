/// <summary>
/// Analytics event groups, sent to the phone as their number.
/// </summary>
public enum Flurry
{
	View,
	First,
	Season,
	Cup,
	QuickMacth,
	Field,
	Item,
	LTO,
	Level,
	Tutorial
}
