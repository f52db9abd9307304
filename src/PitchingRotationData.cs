/// <summary>
/// Saved pitching rotation state; nothing is kept in it yet.
/// </summary>
public class PitchingRotationData
{
}
