/// <summary>
/// Values run 0 to 3, so an unset field reads as one.
/// </summary>
public enum EMatchInnings
{
	one,
	three,
	six,
	nine
}
