/// <summary>
/// Nine categories, values 0 to 8, with PitchingCoach as the default.
/// </summary>
public enum EUpgradeCategory
{
	PitchingCoach,
	HittingCoach,
	BaseCoach,
	Trainer,
	PitchCalling,
	CatcherArm,
	InfieldHands,
	OutfieldHands,
	OutfieldArms
}
