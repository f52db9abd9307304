/// <summary>
/// Requests handed to GameControl.SetTransition; each state maps them to the next state.
/// </summary>
public enum Transition
{
	NullTransition,
	ThrowBall,
	Restart,
	ShowChange,
	ProcessFinish,
	EndOfTutorials,
	EndOfGame,
	EndOfInning,
	BallInAir,
	CaughtOnFly,
	HitLand,
	HitInfield,
	HitOutfield,
	ErrorBall
}
