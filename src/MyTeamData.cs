using System;
using System.Collections.Generic;
using UnityEngine;

// THIS IS THE FOUNDATION OF YOUR GAME SAVE FILE. USE THIS FOR GAME SETTINGS, LEVEL PROGRESS ETC.
//THIS ISNT AN EXAMPLE, YOU REALLY SHOULD PUT EVERYTHING THAT NEEDS TO BE READ/WRITTEN TO YOUR SAVE FILE IN HERE
//OTHERWISE PROGRESS WONT BE SAVED

public class MyTeamData : RWData
{
    public int money; //钱币
    public int gem; //钻石

    public int[] draftNum = new int[4];

    public int InningsPlayed;
    public int autoPlayNum;    // 记录保存的Boost点
    public int energyNum;      // Record energy item count
    public int iceWrapNum;     // Record ice wrap item count

    //是否是第一次玩
    public bool isFirst;
    public long firstTime;

    //是否领取每日奖励
    public int dailyBonusId;

    //球队数据
    public RosterData rosterData;

    //赛季模式
    public MySeasonData seasonData;

    //杯赛模式
    public MyCupData cupData;
    public int cupContinuousNum;
    public RewardData cupReward;
    public long cupUpdateTime;

    //自由球员
    public FreeAgentData freeAgentData;
    public MatchResultData matchResult;

    //球场数据
    public StadiumData stadiumData;

    //布
    public int uniform = 1;

    //是否解锁
    public bool unlockSeason = false;
    public bool unlockDailyTask = false;
    public bool unlockCup = false;
    public bool unlockBatterChallenge = false;
    public bool unlockField = false;

    public int coachLevel;
    public int ChallengeRecrod;

    /// <summary>
    /// Sized one past the item count, with uniform and bat defaulting to 1, so 1-based item ids
    /// index directly.
    /// </summary>
    public bool[] uniformItem = new bool[GlobeData.ClothNum + 1];

    public int bat = 1;
    public bool[] batItem = new bool[GlobeData.BatNum + 1];

    public MyQuickData quickData = new MyQuickData();

    /// <summary>
    /// MySeasonData.Init adds one at each new season, so the first season set up is 2016.
    /// </summary>
    public int seasonYears = 2015;        //赛季年数

    public int seasonDiffNum = 1;         //常规赛难度

    public MyLevelDataAndDailyTask levelDataAndDailyTask = new MyLevelDataAndDailyTask();
    public MyAchievementData achievementData = new MyAchievementData();
    public MyStatsData statsData = new MyStatsData();

    /// <summary>
    /// SetCupReslut keeps this between 1 and 8.
    /// </summary>
    public int cupDiffNum = 1;            //杯赛难度    
    
    public bool showTrade = false;          //第一次显示完结球队界面

    public DraftTypeData draftTypeData = new DraftTypeData();
      
    /// <summary>
    /// 投球轮换状态
    /// </summary>
    public PitchingRotationData rotationData = new PitchingRotationData();

    /// <summary>
    /// 暂时不用球员状态
    /// </summary>
    public List<int> inactiveBatter = new List<int>();

    /// <summary>
    /// 暂时不用的投手状态
    /// </summary>
    public List<int> inactivePitcher = new List<int>();

    public MySaleData saleData = new MySaleData();
    public MyTutorials tutorialsData = new MyTutorials();
    public MyAdsData adsData = new MyAdsData();    

    public static readonly string prefsKey = "MyTeamData";

    /// <summary>
    /// Adds this player to Batter or Pitcher inactive lists depending on player status.
    /// </summary>
    public void AddInactivePlayer(int playerId)
    {
        // There is no duplicate check, so a repeated id is stored twice and RemoveInactivePlayer
        // drops only one copy.
        if (PlayerUtils.isBatter(playerId))
        {
            this.inactiveBatter.Add(playerId);
        }
        else
        {
            this.inactivePitcher.Add(playerId);
        }
    }

    /// <returns>
    /// False if the roster can't reorganize to include the player.
    /// </returns>
    public bool AddNewlyAcquiredPlayerToTeam(int playerId, out ERosterPositionType newRosterPos)
    {
        return this.rosterData.ReorganizeNewlyAcquiredPlayerOntoRosterAsMakesSense(playerId, out newRosterPos);
    }

    /// <summary>
    /// Total the OVR of the players in inactiveBatter and inactivePitcher lists.
    /// </summary>
    public int GetInactivePlayerStar()
    {
        // Sum of OverallRating over both inactive lists.
        int totalOvr = 0;
        int bLen = inactiveBatter.Count;
        for (int i = 0; i < bLen; ++i)
        {
            totalOvr += AppManager.instance.StorageManager.GetPlayerByID(inactiveBatter[i]).OverallRating;
        }
        int pLen = inactivePitcher.Count;
        for (int i = 0; i < pLen; ++i)
        {
            totalOvr += AppManager.instance.StorageManager.GetPlayerByID(inactivePitcher[i]).OverallRating;
        }
        return totalOvr;
    }

    /// <summary>
    /// Check if the player is in inactive lists.
    /// </summary>
    public bool IsPlayerInactive(int key)
    {
        return inactiveBatter.Contains(key) || inactivePitcher.Contains(key);
    }

    public void RemoveInactivePlayer(int playerId)
    {
        if (PlayerUtils.isBatter(playerId))
        {
            this.inactiveBatter.Remove(playerId);
        }
        else
        {
            this.inactivePitcher.Remove(playerId);
        }
    }

    /// <summary>
    /// cupContinuousNum is 1 after a win, -1 after a loss and 0 after a difficulty change. Two wins
    /// in a row raise cupDiffNum (max 8), and two losses lower it (min 1); either one resets the
    /// streak. Example: win, win gives +1; win, loss sets the streak to -1 with no change.
    /// </summary>
    public void SetCupReslut(bool isChampion)
    {
        if (isChampion)
        {
            if (cupContinuousNum == 1)
            {
                if (cupDiffNum < 8)
                {
                    cupDiffNum++;
                }
                cupContinuousNum = 0;
            }
            else
            {
                cupContinuousNum = 1;
            }
        }
        else
        {
            if (cupContinuousNum == -1)
            {
                if (cupDiffNum > 1)
                {
                    cupDiffNum--;
                }
                cupContinuousNum = 0;
            }
            else
            {
                cupContinuousNum = -1;
            }
        }        
    }

    /// <summary>
    /// Removes inactive players no longer relevant to player stats tracking. Pitchers and Batters 
    /// keep their stats by passing a certain threshold of games played. This purpose is to help 
    /// curb unbounded list of records growth.
    /// </summary>
    /// <returns>
    ///  Returns true if game data needs to be saved due to updates. 
    /// </returns>
    public bool UpdateStatsToRemoveOldPlayers()
    {
        DictionaryOfStats playerStats = statsData.playerStats;
        bool recordChanged = false;
        if (playerStats != null && playerStats.Items != null)
        {
            int gameTotal = statsData.team.Get(EStats.GamesPlayed);
            // Loops over a copy of the keys so entries can be removed from Items during the loop.
            // Keys must parse as ints, or int.Parse throws.
            List<string> keys = new List<string>(playerStats.Items.Keys);
            for (int i = keys.Count - 1; i >= 0 ; --i)
            {
                string key = keys[i];
                int id = int.Parse(key);
                // Only inactive players are pruned; active players keep every record.
                if (this.IsPlayerInactive(id))
                {
                    PlayerData playerData = AppManager.instance.StorageManager.GetPlayerByID(id);
                    // Players with no stored data keep their stats.
                    if (playerData != null)
                    {
                        bool playerIsEligible = false;
                        // Example with 162 team games: a batter needs 81 games. A pitcher needs
                        // 14, since 14 × 12 = 168 reaches 162 but 13 × 12 = 156 falls short.
                        int playerGameTotal = playerStats.Get(key, EStats.GamesPlayed);
                        if (playerData.IsBatter())
                        {
                            // Batters must have played half of the team's games. x2
                            if ((playerGameTotal + playerGameTotal) >= gameTotal)
                            {
                                playerIsEligible = true;
                            }
                        }
                        else
                        {
                            // Pitchers must have played 1/12 of the team's games. x12
                            if ((playerGameTotal * 12) >= gameTotal)
                            {
                                playerIsEligible = true;
                            }
                        }
                        if (!playerIsEligible)
                        {
                            playerStats.Items.Remove(key);
                            recordChanged = true;
                        }
                    }
                }
            }
        }
        return recordChanged;
    }
}

public class MyTutorials
{   
    public bool firstMain;
    public bool firstPlay;
    public bool firstSeasonPlay;
    public bool firstHeatWrapReady;
    public bool firstSeasonKick;
    public bool firstCupKick;
    public bool firstChallengeKick;
    public bool firstDailyTaskMain;
    public bool firstFieldMain;
    public bool firstStatsMain;
    public bool firstDraftMain;
}
