/// <summary>
/// Saved achievement progress; nothing is kept in it yet.
/// </summary>
public class MyAchievementData
{
}
