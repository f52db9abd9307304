/*
 * Drives the main mode menu. From saved team data it shows start or resume buttons for the quick
 * game, season, cup and challenge, plus lock overlays for modes that are not yet unlocked. OnEnter
 * refreshes these items and hooks at most one tutorial step onto mainController.OnBringInComplete;
 * OnExit clears that hook. For the cup, a reward is kept in team data with a refresh deadline
 * GlobeData.hourTime ticks ahead, and while the countdown label is visible, Update rolls a new
 * reward once the deadline passes. Starting a new cup deducts the entry fee and saves before the
 * cup opens.
 */
using UnityEngine;

public class KickMenu : ShellMenu 
{
	public GameObject startGame;
	public GameObject resumeGame;
	public UILabel labelScore;
	
	public GameObject startSeason;
	public GameObject resumeSeason;
	
	public GameObject startCup;
	public GameObject resumeCup;
	public UILabel seasonYear;
	public UILabel seasonGameNum;
	public UILabel cupRound;
	public UILabel cupPrice;
	public RewardItem reward;
	public UILabel labelRewardTime;

    public GameObject lockBatter;
    public GameObject lockSeason;
    public GameObject lockCup;

	public GameObject startChallenge;
	public UILabel labelRecord;
	
	/// <summary>
	/// With no cupData a new cup is starting: the fee for the current difficulty is paid when money
	/// is at least that fee, and the top menu is refreshed to show the new balance. An existing cup
	/// resumes with no charge.
	/// </summary>
	public void CupAction()
	{
		if(AppManager.instance.StoreManager.myTeamData.cupData == null)
		{
			int cupDiff = AppManager.instance.StoreManager.myTeamData.cupDiffNum;
            int priceNum = AppManager.instance.StorageManager.TournamentDataList.GetEntryFeeNum(cupDiff);
			
			if(AppManager.instance.StoreManager.myTeamData.money >= priceNum)
			{
				AppManager.instance.StoreManager.myTeamData.money -= priceNum;
				AppManager.instance.StoreManager.Save();
				ShellManager.instance.topMenu.Refresh();
				ShellManager.instance.CupPressed();
			}
			else
			{
				ShellManager.instance.ShowNotEnoughLog();
			}
		}
		else
		{
			ShellManager.instance.CupPressed();
		}
	}

    public override void Init()
    {
        base.Init();
    }

	private void JudgeRewardTime()
	{
		// Both sides are in DateTime ticks of 100 ns, because cupUpdateTime is always written from
		// DateTime.Now.Ticks.
		if(System.DateTime.Now.Ticks > AppManager.instance.StoreManager.myTeamData.cupUpdateTime)
		{
			int cupDiff = AppManager.instance.StoreManager.myTeamData.cupDiffNum;
			int rewardPackNum = AppManager.instance.StorageManager.TournamentDataList.GetRewardPack(cupDiff);
			
			AppManager.instance.StoreManager.myTeamData.cupReward = 
                AppManager.instance.StorageManager.RewardsPackDataList.GetReward(rewardPackNum);
			
			// Sets the next deadline, then saves so that the new reward and its deadline are
			// stored together.
			AppManager.instance.StoreManager.myTeamData.cupUpdateTime = System.DateTime.Now.Ticks + GlobeData.hourTime;
			
			AppManager.instance.StoreManager.Save();
			UpdateReward();
		}
	}

    public override void OnEnter()
    {
        base.OnEnter();
        UpdateItem();

        // Each lock overlay is shown exactly when its mode's unlock flag in team data is false.
        if (AppManager.instance.StoreManager.myTeamData.unlockSeason)
        {
            lockSeason.SetActiveRecursively(false);
        }
        else
        {
            lockSeason.SetActiveRecursively(true);
        }

        if (AppManager.instance.StoreManager.myTeamData.unlockCup)
        {
            lockCup.SetActiveRecursively(false);
        }
        else
        {
            lockCup.SetActiveRecursively(true);
        }

        if (AppManager.instance.StoreManager.myTeamData.unlockBatterChallenge)
        {
            lockBatter.SetActiveRecursively(false);
        }
        else
        {
            lockBatter.SetActiveRecursively(true);
        }

        UpdateTutorials();
    }

    public override void OnExit()
    {
        base.OnExit();
        MonoInstance<TutorialsManager>.instance.ExitKick();
        // Assigning null removes every handler, including the one UpdateTutorials added in
        // OnEnter.
        this.mainController.OnBringInComplete = null;
    }

    /// <summary>
    /// While the tutorial background is active, a saved quick game is ignored and the shell starts
    /// a new one. Otherwise a saved QuickGame becomes the active game and is loaded through the
    /// loading scene with nextScene 1.
    /// </summary>
    public void QuickGameAction()
	{
		GameData gameData = AppManager.instance.StoreManager.gameDataList.GetByID("QuickGame");
        if (MonoInstance<TutorialsManager>.instance.bg.active)
        {
            ShellManager.instance.QuickGamePressed();
        }
		else if(gameData != null)
		{
			AppManager.instance.ActiveGame = gameData;
			GlobeData.nextScene = 1;
			Application.LoadLevel("loading");
		}
		else                    
		{
			ShellManager.instance.QuickGamePressed();
		}
	}

    public void RestartAction()
    {
        // Opens a Restart request dialog and passes QuickGamePressed as its callback.
        ShellManager.instance.ShowDialogRequest(RequestType.Restart,ShellManager.instance.QuickGamePressed,null);
    }
	
	public void SeasonAction()
	{
		if(AppManager.instance.StoreManager.myTeamData.seasonData == null)
		{
			ShellManager.instance.NewSeasonPressed();
		}
		else
		{
			ShellManager.instance.SeasonPressed();
		}
	}
	
	void UpdateItem()
	{
		GameData gameData = AppManager.instance.StoreManager.gameDataList.GetByID("QuickGame");
		
		if(gameData == null)
		{
			startGame.SetActiveRecursively(true);
			resumeGame.SetActiveRecursively(false);
		}
		else
		{
			labelScore.text = gameData.VisitingTeam.UserName + 
                " [dfff2c]" + gameData.Scoreboard.VisitingTeamScore + ":" + gameData.Scoreboard.HomeTeamScore + "[-] " + 
                gameData.HomeTeam.UserName;
			startGame.SetActiveRecursively(false);
			resumeGame.SetActiveRecursively(true);
		}
		
		MySeasonData seasonData = AppManager.instance.StoreManager.myTeamData.seasonData; 
		
		if(seasonData == null)
		{
			startSeason.SetActiveRecursively(true);
			resumeSeason.SetActiveRecursively(false);
		}
		else
		{
            seasonYear.text = AppManager.instance.StoreManager.myTeamData.seasonYears + " Season";
			
			// A finalNum of 0 means the season is still in its regular part. The count runs out of
			// 30 games for LONG seasons and 8 otherwise, so gameNum 5 in a LONG season shows
			// "(5/30)".
			if(seasonData.finalNum == 0)
			{
				int maxGames = 0;
				
				if(seasonData.type == SeasonType.LONG)
				{
					maxGames = 30;
				}
				else
				{
					maxGames = 8;
				}
				
				seasonGameNum.text = PlayerUtils.Ordinalize(seasonData.gameNum) + " Game(" + seasonData.gameNum + "/"+ maxGames +")";
			}
			else
			{
                seasonGameNum.text = "PlayOffs";
			}
			
			startSeason.SetActiveRecursively(false);
			resumeSeason.SetActiveRecursively(true);
		}
		
		MyCupData cupData = AppManager.instance.StoreManager.myTeamData.cupData;
		int cupDiff = AppManager.instance.StoreManager.myTeamData.cupDiffNum;
		
		if(cupData ==null)
		{
			// On the first visit with no reward, one is rolled for the current difficulty and the
			// deadline is set. On later visits the reward is only rolled again once that deadline
			// has passed.
			if(AppManager.instance.StoreManager.myTeamData.cupReward == null)
			{
				int rewardPackNum = AppManager.instance.StorageManager.TournamentDataList.GetRewardPack(cupDiff);
				AppManager.instance.StoreManager.myTeamData.cupReward = 
                    AppManager.instance.StorageManager.RewardsPackDataList.GetReward(rewardPackNum);
				AppManager.instance.StoreManager.myTeamData.cupUpdateTime = System.DateTime.Now.Ticks + GlobeData.hourTime;
				AppManager.instance.StoreManager.Save();
			}
			else
			{ 
				JudgeRewardTime(); 			
			}
			
			// Making the countdown label active here is what turns on the per-frame update in
			// Update.
			UpdateReward();
			labelRewardTime.gameObject.SetActiveRecursively(true);
			cupPrice.gameObject.SetActiveRecursively(true);
            cupPrice.text = AppManager.instance.StorageManager.TournamentDataList.GetEntryFeeNum(cupDiff).ToString();
			startCup.SetActiveRecursively(true);
			resumeCup.SetActiveRecursively(false);
		}
		else
		{
			UpdateReward();
			labelRewardTime.gameObject.SetActiveRecursively(false);
			cupRound.text = PlayerUtils.GetCupRound(cupData.roundNum);
			
			startCup.SetActiveRecursively(false);
			cupPrice.gameObject.SetActiveRecursively(false);
			resumeCup.SetActiveRecursively(true);
		}
		
		// A ChallengeRecrod of 0 is taken to mean no challenge record yet, so the start button is
		// shown instead of the record.
		if(AppManager.instance.StoreManager.myTeamData.ChallengeRecrod == 0)
		{
			startChallenge.SetActiveRecursively(true);
			labelRecord.gameObject.SetActiveRecursively(false);
		}
		else
		{
			startChallenge.SetActiveRecursively(false);
			labelRecord.text = "Record: " + AppManager.instance.StoreManager.myTeamData.ChallengeRecrod;
		}
	}
	
	/// <summary>
	/// Maps the cup reward to one of nine icons in reward.obj. Type 0 uses id % 10 - 1, so id 13
	/// gives 2; type 1 adds 3, so id 12 gives 4. Type 2 uses 8, and any other type uses 7. The
	/// other icons are hidden first, and then the chosen one is shown with the count.
	/// </summary>
	private void UpdateReward()
	{
		int index = 0;
		RewardData rewardData = AppManager.instance.StoreManager.myTeamData.cupReward;
		
		if(rewardData.type == 0)
		{
			index = rewardData.id%10 - 1;
		}
		else if(rewardData.type == 1)
		{
			index = rewardData.id%10 - 1 + 3;
		}
		else if(rewardData.type == 2)
		{
			index = 8;
		}
		else
		{
			index = 7;
		}
		
		for(int i=0; i<9; i++)
		{
			if(i!= index)
			{
				reward.obj[i].SetActiveRecursively(false);
			}
		}
		
		reward.obj[index].SetActiveRecursively(true);
		reward.labelNum.text = "X" + rewardData.num;
	}
	
	/// <summary>
	/// Runs only while the countdown is visible. JudgeRewardTime runs first so the deadline is
	/// current. The tick difference divided by 10,000,000 gives seconds: 36,000,000,000 ticks left
	/// shows 3600 seconds.
	/// </summary>
	private void Update()
	{
		if(labelRewardTime.gameObject.active)
		{
			JudgeRewardTime();
            int secondsLeft = (int)((AppManager.instance.StoreManager.myTeamData.cupUpdateTime - System.DateTime.Now.Ticks) / 10000000L);
			labelRewardTime.text = PlayerUtils.getSpeTime(secondsLeft);
		}
	}

    private void UpdateTutorials()
    {
        MyTeamData myTeamData = AppManager.instance.StoreManager.myTeamData;
        // Only the first match is hooked, checked in the order main, season, cup, challenge; the
        // last three also need their mode to be unlocked.
        if (!myTeamData.tutorialsData.firstMain)
        {
            mainController.OnBringInComplete += MonoInstance<TutorialsManager>.instance.SetFirstMain;
        }
        else if (!myTeamData.tutorialsData.firstSeasonKick && myTeamData.unlockSeason)
        {
            mainController.OnBringInComplete += MonoInstance<TutorialsManager>.instance.SetSeasonKick;
        }
        else if (!myTeamData.tutorialsData.firstCupKick && myTeamData.unlockCup)
        {
            mainController.OnBringInComplete += MonoInstance<TutorialsManager>.instance.SetCupKick;
        }
        else if (!myTeamData.tutorialsData.firstChallengeKick && myTeamData.unlockBatterChallenge)
        {
            mainController.OnBringInComplete += MonoInstance<TutorialsManager>.instance.SetChallengeKick;
        }
    }
}
