/// <summary>
/// Axis along which MySky scrolls its texture.
/// </summary>
public enum UVDirection
{
	X,
	Y,
	XY
}
