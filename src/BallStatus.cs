/// <summary>
/// Where the ball ended up: in the air, landed fair or foul, off a fair or foul wall, or out of the
/// park.
/// </summary>
public enum BallStatus
{
	InAir = 0,
	LandedFair,
	LandedFoul,
	WallFair,
	WallFoul,
	HomeRun,
	HomeRunDouble,
	OverWallFoul
}
