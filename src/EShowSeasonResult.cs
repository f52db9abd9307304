/// <summary>
/// Held by AppManager.SeasonResult, which starts as null; nothing else uses it.
/// </summary>
public class EShowSeasonResult
{
}
