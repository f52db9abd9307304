/*
 * Welcome screen that shows the user's name and the coming season's year; its buttons set the
 * season type and start it.
 */
using UnityEngine;

public class NewSeasonMenu : ShellMenu
{
    public UILabel labelName;
    public UILabel labelWelcome;
    public UILabel labelInfo;

    public GameObject bg;

    public override void OnEnter()
    {
        base.OnEnter();
        labelName.text = GlobeData.UserName;
        // Adds one because Init raises seasonYears when the season begins.
        int year = AppManager.instance.StoreManager.myTeamData.seasonYears + 1;
        labelWelcome.text = "Welcome to " + year + " Season!";
    }

    public void LongSeason()
    {
        ShellManager.instance.seasonType = SeasonType.LONG;
        ShellManager.instance.SeasonPressed();
    }

    public override void OnExit()
    {
        base.OnExit();
        bg.SetActiveRecursively(false);
    }   

    public void ShortSeason()
    {
        ShellManager.instance.seasonType = SeasonType.SHORT;
        ShellManager.instance.SeasonPressed();
    }
}
