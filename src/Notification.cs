/// <summary>
/// Phone notification ids; Platform.cancleAllNotification cancels ids 0 to 2.
/// </summary>
public enum Notification
{
	FieldReward = 0,
	DailyReward = 1,
	HintLogin = 2
}
