/// <summary>
/// Saved free-agent state; nothing is kept in it yet.
/// </summary>
public class FreeAgentData
{
}
