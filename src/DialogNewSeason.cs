/// <summary>
/// Fills the new-season greeting with the stored user name and the team's season number.
/// </summary>
public class DialogNewSeason : UIDialog
{
	public UILabel labelName;

	public UILabel labelWelcome;

	public UILabel labelInfo;

	public void Setup()
	{
		labelName.text = GlobeData.UserName;
		int seasonYears = AppManager.instance.StoreManager.myTeamData.seasonYears;
		labelWelcome.text = "Welcome to " + seasonYears + " Season!";
	}
}
