/*
 * Shows the season hub for the user's team: the next opponent's rank, record and logo, the game
 * date and number, and the user's level progress. OnEnter first makes sure season data exists,
 * loading and saving it once if it is null. It then runs UpdateItem, which picks the
 * regular-season or playoff layout from finalNum. UpdateTeamManager draws the level panel and
 * UpdateTutorials may hook the first-season tutorial. The left and right buttons move scheduleNum
 * through the regular-season schedule and redraw only the opponent panel. OnExit hides the
 * tutorial objects and clears the bring-in callback.
 */
using UnityEngine;

public class SeasonMenu : ShellMenu
{
    public UILabel labelDate;
    public UILabel labelGameNum;
    public UITexture myTexture;
    public UITexture aiTexture;
    public UILabel userRank;
    public UILabel userRecord;
    public UILabel opponentRank;
    public UILabel opponentRecord;
    public UILabel opponentName;
    public UILabel labelType;
    public UILabel labelLevel;
    public UILabel labelTeamName;

    public GameObject regularObj;
    public GameObject playoffsObj;
    public UILabel playoffsRecord;
    public UILabel playoffsRound;
    public GameObject[] levelTask;
    public GameObject buttonRank;
    /// <summary>
    /// The schedule slot being browsed. UpdateItem sets it to the current gameNum, and the arrow
    /// handlers move it between 1 and the season cap (30 for LONG, 8 for SHORT).
    /// </summary>
    private int scheduleNum;
    public GameObject maxLevel;
    public GameObject yellowObj0;
    public GameObject yellowObj1;

    public override void Init()
    {
        base.Init();
    }

    public override void OnEnter()
    {
        base.OnEnter();

        MonoInstance<TutorialsManager>.instance.SetFirstSeasonKick();

        // Season data is created only once, from the team's seasonDiffNum and the shell's season
        // type. It is saved right away so later visits reuse it instead of building a new one.
        if (AppManager.instance.StoreManager.myTeamData.seasonData == null)
        {
            AppManager.instance.StoreManager.myTeamData.seasonData = AppManager.instance.StorageManager.GetMySeasonData(AppManager.instance.StoreManager.myTeamData.seasonDiffNum, ShellManager.instance.seasonType);
            AppManager.instance.StoreManager.Save();
        }

        // Both updates must run after the null check above, because UpdateItem dereferences
        // seasonData straight away.
        UpdateItem();
        UpdateTutorials();
    }

    public override void OnExit()
    {
        base.OnExit();
        MonoInstance<TutorialsManager>.instance.bg.SetActiveRecursively(false);
        // The loop bound of 2 assumes firstSeason has at least two entries.
        for (int i = 0; i < 2; i++)
            MonoInstance<TutorialsManager>.instance.firstSeason[i].SetActiveRecursively(false);

        // Clearing the delegate stops SetSeason from firing on a later bring-in. It also keeps the
        // += in UpdateTutorials from stacking a second handler the next time the menu is entered.
        mainController.OnBringInComplete = null;
    }

    public void OnLeftClick()
    {
        MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);

        MySeasonData mySeasonData = AppManager.instance.StoreManager.myTeamData.seasonData;

        // Browsing works only in the regular season (finalNum 0) and stops at game 1.
        if (scheduleNum != 1 && mySeasonData.finalNum == 0)
        {
            scheduleNum--;

            // The team index from GetTeamNum indexes victory and GetRank directly, but rosterData
            // at teamNum - 1. Index 0 is the user's slot, so opponents start at 1.
            int teamNum = mySeasonData.GetTeamNum(scheduleNum);

            int victory = mySeasonData.victory[teamNum];
            // Losses count the games already played at the current gameNum, not at the browsed
            // slot. For example, gameNum 10 with 6 wins gives 10 - 6 - 1 = 3, shown as 6-3.
            int defeat = mySeasonData.gameNum - victory - 1;

            opponentRank.text = mySeasonData.GetRank(teamNum).ToString();
            opponentRecord.text = victory + "-" + defeat;

            // The logo path is "Logo/logo" plus the ArtId, so ArtId 5 loads "Logo/logo5". If no
            // such resource exists, Resources.Load returns null and the texture is cleared.
            aiTexture.mainTexture = (Texture)Resources.Load("Logo/logo" + mySeasonData.rosterData[teamNum - 1].ArtId);
            labelDate.text = mySeasonData.GetDateMonth(scheduleNum) + " - " + mySeasonData.GetDateDay(scheduleNum);
            labelGameNum.text = PlayerUtils.GetGameNum(scheduleNum);

            opponentName.text = mySeasonData.rosterData[teamNum - 1].Name;
        }
    }

    public void OnRankClick()
    {
        ShellManager.instance.ShowDialogSeasonRank();
    }

    public void OnRightClick()
    {
        MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);

        MySeasonData mySeasonData = AppManager.instance.StoreManager.myTeamData.seasonData;

        if (mySeasonData.finalNum == 0)
        {
            // These equality checks hold the forward arrow at the last scheduled game for each
            // season type.
            if (mySeasonData.type == SeasonType.LONG && scheduleNum == 30)
                return;

            if (mySeasonData.type == SeasonType.SHORT && scheduleNum == 8)
                return;

            scheduleNum++;

            int teamNum = mySeasonData.GetTeamNum(scheduleNum);

            int victory = mySeasonData.victory[teamNum];
            int defeat = mySeasonData.gameNum - victory - 1;

            opponentRank.text = mySeasonData.GetRank(teamNum).ToString();
            opponentRecord.text = victory + "-" + defeat;

            aiTexture.mainTexture = (Texture)Resources.Load("Logo/logo" + mySeasonData.rosterData[teamNum - 1].ArtId);
            labelDate.text = mySeasonData.GetDateMonth(scheduleNum) + " - " + mySeasonData.GetDateDay(scheduleNum);
            labelGameNum.text = PlayerUtils.GetGameNum(scheduleNum);

            opponentName.text = mySeasonData.rosterData[teamNum - 1].Name;
        }
    }

    public override void Refresh()
    {
        base.Refresh();

        // A refresh redraws only the level panel. The season labels and logos keep what UpdateItem
        // last wrote.
        UpdateTeamManager();
    }

    private void UpdateItem()
    {
        MySeasonData mySeasonData = AppManager.instance.StoreManager.myTeamData.seasonData;

        labelTeamName.text = GlobeData.UserName;
        UpdateTeamManager();

        if (mySeasonData.finalNum == 0)
        {
            playoffsObj.SetActiveRecursively(false);

            labelType.text = AppManager.instance.StoreManager.myTeamData.seasonYears + " Regular Season";
            labelDate.text = mySeasonData.GetDateMonth(mySeasonData.gameNum) + " - " + mySeasonData.GetDateDay(mySeasonData.gameNum);
            labelGameNum.text = PlayerUtils.GetGameNum(mySeasonData.gameNum);

            // Slot 0 is always the user's team in victory and GetRank. Art id 0 means the user's
            // logo is always "Logo/logo0".
            int userTeamNum = 0;
            int scheduleTeamNum = mySeasonData.GetTeamNum(mySeasonData.gameNum);
            int myArtId = 0;

            int opponentArtId = mySeasonData.rosterData[scheduleTeamNum - 1].ArtId;

            myTexture.mainTexture = (Texture)Resources.Load("Logo/logo" + myArtId);
            aiTexture.mainTexture = (Texture)Resources.Load("Logo/logo" + opponentArtId);

            // This syncs the browse cursor to the current game, so the arrows start from the game
            // about to be played.
            scheduleNum = mySeasonData.gameNum;

            int victory = mySeasonData.victory[userTeamNum];
            int defeat = mySeasonData.gameNum - victory - 1;

            userRank.text = mySeasonData.GetRank(userTeamNum).ToString();
            userRecord.text = victory + "-" + defeat;

            victory = mySeasonData.victory[scheduleTeamNum];
            defeat = mySeasonData.gameNum - victory - 1;

            opponentRank.text = mySeasonData.GetRank(scheduleTeamNum).ToString();
            opponentRecord.text = victory + "-" + defeat;

            opponentName.text = mySeasonData.rosterData[scheduleTeamNum - 1].Name;
        }
        else
        {
            // In playoffs the regular-season panel and the rank button are hidden. The regular
            // branch hides only playoffsObj.
            regularObj.SetActiveRecursively(false);
            buttonRank.SetActiveRecursively(false);

            var winsNeeded = 0;

            // The round table gives winsNeeded, and the series length is winsNeeded*2-1. For example,
            // 3 shows BO5.
            if (mySeasonData.type == SeasonType.LONG)
                winsNeeded = GlobeData.FinalGameNum[mySeasonData.finalNum];
            else
                winsNeeded = GlobeData.FinalShortGameNum[mySeasonData.finalNum];

            // Round 1 and round 2 get their own text, and any other finalNum shows "Third Round".
            // With winsNeeded 4 the text reads "(BO7)".
            if (mySeasonData.finalNum == 1)
                playoffsRound.text = "First Round(BO" + (winsNeeded * 2 - 1) + ")";
            else if (mySeasonData.finalNum == 2)
                playoffsRound.text = "Second Round(BO" + (winsNeeded * 2 - 1) + ")";
            else
                playoffsRound.text = "Third Round(BO" + (winsNeeded * 2 - 1) + ")";

            // Playoff wins and losses are kept per round, indexed by the current finalNum.
            playoffsRecord.text = mySeasonData.finalVictory[mySeasonData.finalNum] + "-" + mySeasonData.finalLose[mySeasonData.finalNum];

            labelType.text = AppManager.instance.StoreManager.myTeamData.seasonYears + " Playoffs";
            labelDate.text = mySeasonData.GetDateMonth(mySeasonData.gameNum) + " - " + mySeasonData.GetDateDay(mySeasonData.gameNum);
            labelGameNum.text = PlayerUtils.GetGameNum(mySeasonData.gameNum);

            int userTeamNum = 0;
            // The playoff opponent comes from GetFinalTeamNum rather than the schedule. rosterData
            // is still indexed at teamNum - 1.
            int scheduleTeamNum = mySeasonData.GetFinalTeamNum();
            int myArtId = 0;

            int opponentArtId = mySeasonData.rosterData[scheduleTeamNum - 1].ArtId;

            myTexture.mainTexture = (Texture)Resources.Load("Logo/logo" + myArtId);
            aiTexture.mainTexture = (Texture)Resources.Load("Logo/logo" + opponentArtId);

            int victory = mySeasonData.victory[userTeamNum];
            // The playoff view shows the record as regular-season games minus wins, so 18 wins of 30
            // shows 18-12.
            int defeat = mySeasonData.schedule.Length - victory;

            userRank.text = mySeasonData.GetRank(userTeamNum).ToString();
            userRecord.text = victory + "-" + defeat;

            victory = mySeasonData.victory[scheduleTeamNum];
            defeat = mySeasonData.schedule.Length - victory;

            opponentRank.text = mySeasonData.GetRank(scheduleTeamNum).ToString();
            opponentRecord.text = victory + "-" + defeat;

            opponentName.text = mySeasonData.rosterData[scheduleTeamNum - 1].Name;
        }
    }

    private void UpdateTeamManager()
    {
        int levelNum = AppManager.instance.StoreManager.myTeamData.levelDataAndDailyTask.levelNum;
        // At the maximum level the task markers are left as they are. The yellow objects are
        // hidden and the max-level badge is shown.
        if (levelNum == GlobeData.MaxLevel)
        {
            labelLevel.text = "lv." + levelNum;
            yellowObj0.SetActiveRecursively(false);
            yellowObj1.SetActiveRecursively(false);
            maxLevel.SetActiveRecursively(true);
        }
        else
        {
            maxLevel.SetActiveRecursively(false);
            int task = AppManager.instance.StoreManager.myTeamData.levelDataAndDailyTask.GetTaskNum();

            labelLevel.text = "lv." + levelNum;

            // This lights one marker per completed task, up to three. For example, task 2 turns on
            // markers 0 and 1 and turns off marker 2, and task 5 turns on all three. levelTask
            // needs at least three entries.
            for (int i = 0; i < 3; i++)
            {
                if (i < task)
                    levelTask[i].SetActiveRecursively(true);
                else
                    levelTask[i].SetActiveRecursively(false);
            }
        }
    }

    private void UpdateTutorials()
    {
        // The hook is added only while the first season has not been played. The tutorial is reset
        // to id 0 and SetSeason runs once the menu's bring-in animation completes.
        if (!AppManager.instance.StoreManager.myTeamData.tutorialsData.firstSeasonPlay)
        {
            MonoInstance<TutorialsManager>.instance.id = 0;
            mainController.OnBringInComplete += MonoInstance<TutorialsManager>.instance.SetSeason;
        }
    }
}
