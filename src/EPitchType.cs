/// <summary>
/// Pitch kinds. The value indexes PitchTypeDataList.PitchTypeData and TrajectoryManager.pitchData,
/// so the values run from 0 without gaps.
/// </summary>
public enum EPitchType
{
	Fastball,
	Sinker,
	Cutter,
	Slider,
	Curveball,
	Changeup,
	Splitter,
	Knuckleball
}
