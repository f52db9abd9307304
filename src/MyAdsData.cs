/// <summary>
/// Saved ad state; nothing is kept in it yet.
/// </summary>
public class MyAdsData
{
}
