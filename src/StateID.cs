/// <summary>
/// States of the match state machine. The spellings HitInAirState, HitLand and PickOff are those
/// the state classes use.
/// </summary>
public enum StateID
{
	NullStateID,
	Begin,
	PrePitch,
	ThrowBall,
	HitInAirState,
	CaughtOnFly,
	HitLand,
	HitInfield,
	HitOutfield,
	ErrorBall,
	PickOff,
	ProcessFinish,
	ShowChange,
	EndOfInning,
	EndOfGame,
	EndOfTutorials
}
