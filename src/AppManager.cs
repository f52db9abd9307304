/*
 * Keeps one persistent AppManager across scene loads that owns the storage, store and game
 * managers and turns finished matches into saved progress. Awake builds the managers through Init,
 * and Start then runs first-launch setup with InitFirst when the team data is not yet flagged.
 * After a match, StoreMatchupGameResult updates task progress and statistics, advances league,
 * quick or cup state, simulates the other league teams with AutoGame, records a MatchResultData
 * through SetResult and saves once at the end. The reward methods build RewardData values from
 * fixed tables, difficulty numbers and random draws, and ActiveGame, when set, supplies the scores
 * read by GetUserScore, GetOpScore and IsCompleteGame.
 */
using System.Collections.Generic;
using UnityEngine;

public class AppManager : MonoBehaviour
{
    /// <summary>
    /// Set only by the first AppManager to wake; any later copy is destroyed in Awake, so this
    /// always points at the object that owns the managers.
    /// </summary>
    public static AppManager instance;
    /// <summary>
    /// When null, GetOpScore returns -1 and GetGameReward falls back to ShellManager's match type
    /// with nine innings; GetUserScore and StoreMatchupGameResult's played-game path read it
    /// without a null check.
    /// </summary>
    public GameData ActiveGame = null;
    public TestHit testHit = null; //Player hit
    
    public StorageManager StorageManager = null;
    public StoreManager StoreManager = null;
    public GameManager GameManger = null;

    public EShowSeasonResult SeasonResult = null;
    public bool isTutorials = false;
    public bool isChips = false;
    
    public bool isLose = false;
    public bool isGame = false;

    /// <summary>
    /// Percent weights for 1 to 10 runs in a scoring inning; they add up to 100, so GetScore's draw
    /// of 0-99 always lands on one of them.
    /// </summary>
    private int[] score = { 50, 20, 10, 5, 4, 3, 3, 2, 2, 1 };

    /// <summary>
    /// Simulates a nine-inning game between two rosters. Each team's per-inning scoring chance is
    /// clamp(20 + own batting - other pitching, 1, 60) / 100, so batting 30 against pitching 25
    /// gives 0.25. Every inning that passes its random check adds a GetScore run count. Returns
    /// true when roster1 wins.
    /// </summary>
    public bool AutoGame(RosterData roster1, RosterData roster2, out int sc1, out int sc2)
    {
        float avgBatting1 = roster1.GetAvgBat();
        float avgBatting2 = roster2.GetAvgBat();
        float avgPitching1 = roster1.GetAvgPitch();
        float avgPitching2 = roster2.GetAvgPitch();

        float probabiltyScore1 = Mathf.Clamp(10 + avgBatting1 - avgPitching2 + 10, 1, 60) / 100;

        float probabiltyScore2 = Mathf.Clamp(10 + avgBatting2 - avgPitching1 + 10, 1, 60) / 100;

        sc1 = sc2 = 0;

        // One draw per team per inning, so each team scores in anywhere from 0 to 9 innings.
        for (int i = 0; i < 9; i++)
        {
            if (Random.Range(0.0f, 1.0f) < probabiltyScore1)
            {
                sc1 += GetScore();
            }
            if (Random.Range(0.0f, 1.0f) < probabiltyScore2)
            {
                sc2 += GetScore();
            }
        }

        // A tie is broken by giving roster1 one more run, so the result is never a draw and ties
        // always go to roster1.
        if (sc1 == sc2)
        {
            sc1 += 1;
        }
        return sc1 > sc2;
    }
    /// <summary>
    /// Awake runs before Start, so the managers built in Init exist before Start reads
    /// StoreManager.myTeamData.
    /// </summary>
    private void Awake()
    {
        if (instance == null)
        {
            DontDestroyOnLoad(this.gameObject);
            instance = this;

            Init();
        }
        else
        {
            DestroyImmediate(this.gameObject);
        }
    }
    /// <summary>
    /// A draw above 0.9 (about one game in ten) returns pack reward 9 instead. Otherwise it is a
    /// type 3 reward of (50 + 50 for a win + difficulty bonus) times the innings count; a
    /// nine-inning win with a bonus of 20 pays (50 + 50 + 20) * 9 = 1080.
    /// </summary>
    public RewardData GetGameReward(bool isWin)
    {
        if (Random.RandomRange(0.0f, 1.0f) > 0.9f)
        {
            return StorageManager.RewardsPackDataList.GetReward(9);
        }
        
        RewardData r = new RewardData();
        r.type = 3;
        int baseCoins = 50;
        int winBonus = 0;
        winBonus = (isWin) ? 50 : 0;
        EMatchType matchType;
        EMatchInnings matchInn;
        // instance is this object under the singleton rule, so this reads the same ActiveGame as
        // the field.
        if (instance.ActiveGame != null)
        {
            matchType = instance.ActiveGame.Matchup;
            matchInn = instance.ActiveGame.MatchInnings;
        }
        else
        {
            matchType = ShellManager.instance.gameMatchType;
            matchInn = EMatchInnings.nine;
        }
        // Each mode uses its own difficulty number as the index into
        // GlobeData.GameDiffcultRewradNum; any other match type leaves the bonus at 0.
        int difficultyBonus = 0;
        switch (matchType)
        {
            case EMatchType.QuickGame:
                difficultyBonus = GlobeData.GameDiffcultRewradNum[StoreManager.myTeamData.quickData.difficulty];
                break;
            case EMatchType.LeagueGame:
                difficultyBonus = GlobeData.GameDiffcultRewradNum[StoreManager.myTeamData.seasonDiffNum];
                break;
            case EMatchType.CupGame:
                difficultyBonus = GlobeData.GameDiffcultRewradNum[StoreManager.myTeamData.cupDiffNum];
                break;

        }
        // The multiplier equals the number of innings played, and an innings value not listed
        // keeps 1.
        float coefficient = 1;
        switch (matchInn)
        {
            case EMatchInnings.one:
                coefficient = 1;
                break;
            case EMatchInnings.three:
                coefficient = 3;
                break;
            case EMatchInnings.six:
                coefficient = 6;
                break;
            case EMatchInnings.nine:
                coefficient = 9;
                break;
        }


        r.num = (int)((baseCoins + winBonus + difficultyBonus) * coefficient);

        return r;
    }
    /// <summary>
    /// The opponent is the side whose UserName differs from GlobeData.UserName. The -1 for no
    /// active game keeps StoreMatchupGameResult's "== 0" shutout check from firing.
    /// </summary>
    public int GetOpScore()
    {
        if (ActiveGame == null) return -1;
        if (ActiveGame.HomeTeam.UserName != GlobeData.UserName)
        {
            return ActiveGame.Scoreboard.HomeTeamScore;
        }
        else
        {
            return ActiveGame.Scoreboard.VisitingTeamScore;
        }
    }
    /// <summary>
    /// Gives a type 2 reward. The base amount depends on the round, and any round other than 1-3
    /// gets the largest value. It is multiplied by 1 + 0.2 * (seasonDiffNum - 1): difficulty 6
    /// gives a factor of 2, so a long-season round 3 pays 100 * 2 = 200.
    /// </summary>
    public RewardData GetPlayoffsGem(int roundNum, bool isShort)
    {
        RewardData r = new RewardData();
        if (isShort)
        {
            // Difficulty 1 gives a factor of 1, and every further step adds 0.2.
            float diffcultBonus = (StoreManager.myTeamData.seasonDiffNum - 1) * 0.2f + 1;
            int gem = 0;
            if (roundNum == 1)
            {
                gem = 10;
            }
            else if (roundNum == 2)
            {
                gem = 15;
            }
            else if (roundNum == 3)
            {
                gem = 20;
            }
            else
            {
                gem = 40;
            }
            r.type = 2;
            // The cast truncates, so a fractional product is rounded down.
            r.num = (int)(gem * diffcultBonus);
            return r;

        }
        else
        {
            float diffcultBonus = (StoreManager.myTeamData.seasonDiffNum - 1) * 0.2f + 1;
            int gem = 0;
            if (roundNum == 1)
            {
                gem = 50;
            }
            else if (roundNum == 2)
            {
                gem = 75;
            }
            else if (roundNum == 3)
            {
                gem = 100;
            }
            else
            {
                gem = 200;
            }
            r.type = 2;
            r.num = (int)(gem * diffcultBonus);
            return r;
        }
        
    }
    /// <summary>
    /// Reads five probabilities from the difficulty's row of GlobeData.PlayoffsRewardProb, starting
    /// at index (difficulty - 1) * 5, so seasonDiffNum must be at least 1. The first index whose
    /// running sum reaches the random x picks the reward.
    /// </summary>
    public RewardData GetPlayoffsReward()
    {
        RewardData r = new RewardData();

        float[] prob = new float[5];
        int difficulty = StoreManager.myTeamData.seasonDiffNum;

        for (int i = 0; i < 5; i++)
        {
            prob[i] = GlobeData.PlayoffsRewardProb[(difficulty - 1) * 5 + i];
        }

        float x = Random.Range(0.0f, 1.0f);
        float y = 0.0f;

        // Default reward, kept when the five probabilities add up to less than x.
        r.type = 0;
        r.id = 3;
        r.num = 1;

        for (int i = 0; i < 5; ++i)
        {
            y += prob[i];
            // With probabilities 0.5, 0.3, ... and x = 0.6, the sum first reaches x at i = 1,
            // which gives type 1 id 2.
            if (y >= x)
            {
                

                switch (i)
                {
                    case 0:
                        r.type = 1;
                        r.id = 1;                        
                        break;
                    case 1:
                        r.type = 1;
                        r.id = 2;
                        break;
                    case 2:
                        r.type = 1;
                        r.id = 3;
                        break;
                    case 3:
                        r.type = 0;
                        r.id = 2;
                        break;
                    case 4:
                        r.type = 0;
                        r.id = 3;
                        break;
                }
                break;
            }
        }

        return r;
    }
    /// <summary>
    /// Returns a type 0 id 1 reward whose count rises with regular-season wins. The tier limits are
    /// 3 and 6 wins for short seasons and 10 and 20 for long ones.
    /// </summary>
    public RewardData GetRegularSeasonAuto(int winNum, bool isShort)
    {
        RewardData r = new RewardData();
        r.type=0;
        r.id=1;
        if (isShort)
        {
            if (winNum <= 3)
            {
                r.num = 1;
                return r;
            }
            else if (winNum <= 6)
            {
                // Unity's integer Random.Range excludes its upper bound, so this gives 1 to 3, and
                // the calls below give 2-4, 4-6 and 8-10.
                r.num = Random.Range(1, 4);
                return r;
            }
            else
            {
                r.num = Random.Range(2, 5);
                return r;
            }
        }
        else
        {
            if (winNum <= 10)
            {
                r.num = Random.Range(2, 5);
                return r;
            }
            else if (winNum <= 20)
            {
                r.num = Random.Range(4, 7);
                return r;
            }
            else
            {
                r.num = Random.Range(8, 11);
                return r;
            }
        }
    }
    /// <summary>
    /// Gives a type 3 reward equal to wins * tier rate * difficulty factor. The tier sets the rate
    /// for every win, not only those past the limit: 15 long-season wins at difficulty 1 pay 15 *
    /// 75 = 1125.
    /// </summary>
    public RewardData GetRegularSeasonMoney(int winNum, bool isShort)
    {
        RewardData r = new RewardData();
        if (isShort)
        {
            float diffcultBonus = (StoreManager.myTeamData.seasonDiffNum - 1) * 0.2f + 1;
            r.type = 3;
            if (winNum <= 3)
            {
                r.num = (int)(winNum * 50 * diffcultBonus);
                return r;
            }
            else if (winNum <= 6)
            {
                r.num = (int)(winNum * 75 * diffcultBonus);
                return r;
            }
            else
            {
                r.num = (int)(winNum * 100 * diffcultBonus);
                return r;
            }
        }
        else
        {
            float diffcultBonus = (StoreManager.myTeamData.seasonDiffNum - 1) * 0.2f + 1;
            r.type = 3;
            if (winNum <= 10)
            {
                r.num = (int)(winNum * 50 * diffcultBonus);
                return r;
            }
            else if (winNum <= 20)
            {
                r.num = (int)(winNum * 75 * diffcultBonus);
                return r;
            }
            else
            {
                r.num = (int)(winNum * 100 * diffcultBonus);
                return r;
            }
        }
    }
    /// <summary>
    /// Walks the cumulative weights in score. A draw below 50 returns 1, 50-69 returns 2, 70-79
    /// returns 3, and so on up to 10.
    /// </summary>
    private int GetScore()
    {
        int r = Random.Range(0, 100);
        int sc = 0;
        int i = 0;
        for (; i < 10; i++)
        {
            sc += score[i];
            if (r < sc)
            {                
                return i + 1;
            }
        }
        return 10;
    }
    /// <summary>
    /// Reads ActiveGame with no null check, so callers must have an active game. It picks the side
    /// whose UserName equals GlobeData.UserName, the reverse of GetOpScore.
    /// </summary>
    public int GetUserScore()
    {
        
        
        if (ActiveGame.HomeTeam.UserName == GlobeData.UserName)
        {
            return ActiveGame.Scoreboard.HomeTeamScore;
        }
        else
        {
            return ActiveGame.Scoreboard.VisitingTeamScore;
        }
    }

    /// <summary>
    /// Integer maths, so Vitality 7 gives 16 * 7 / 5 = 22 for a starter and 8 * 7 / 5 = 11 for any
    /// other pitcher.
    /// </summary>
    public int GetVitality(int pitcherNum)
    {
        // The pitcher must exist in PitcherDataList, because player is used with no null check.
        PlayerData player = StorageManager.PitcherDataList.getByID(pitcherNum);
        if (player.PlayerPosition == EPlayerPosition.Starter)
        {
            return 16 * player.Vitality / 5;
        }
        else
        {
            return 8 * player.Vitality / 5;
        }
    }
    /// <summary>
    /// StorageManager loads player data before StoreManager is created, and both exist before Start
    /// or any reward method reads them.
    /// </summary>
    void Init()
    {
        GameManger = new GameManager();
        StorageManager = new StorageManager();
        StorageManager.LoadPlayerData();
        
        BackKeyManager.Init();
        StoreManager = new StoreManager();
        
    }
    /// <summary>
    /// First-launch setup. It stamps the start time, sets isFirst so Start skips this from then on,
    /// gives the initial roster, zeroes gems and money, grants uniform and bat item 1 and saves.
    /// </summary>
    void InitFirst()
    {
        long serverTime = Platform.GetServerTime();
        
        // A server time of -1 means none was returned, so local ticks are used instead.
        if (serverTime != -1)
        {
            StoreManager.myTeamData.firstTime = serverTime;
        }
        else
        {
            StoreManager.myTeamData.firstTime = System.DateTime.Now.Ticks;
        }

        StoreManager.myTeamData.isFirst = true;
        StoreManager.myTeamData.rosterData = StorageManager.GetInitRoster();
        // The three-day draft mark is taken from local time, even when the server time above was
        // used.
        StoreManager.myTeamData.draftTypeData.SetThreeDay(System.DateTime.Now.AddDays(3).Ticks);
        StoreManager.myTeamData.saleData.Init();
        // On LOW quality the firstStatsMain tutorial flag is set at the start.
        if (QualityManager.CurrentQuality == QualityManager.EQuality.LOW)
        {
            StoreManager.myTeamData.tutorialsData.firstStatsMain = true;
        }
        int x = 0;
        StoreManager.myTeamData.gem = x;
        StoreManager.myTeamData.money = x;
        StoreManager.myTeamData.uniformItem[1] = true;
        StoreManager.myTeamData.batItem[1] = true;

        StoreManager.Save();
    }
    /// <summary>
    /// Returns true only with an active game where the user's side has UsedPitchers null;
    /// StoreMatchupGameResult uses it to count behavior 1, 16.
    /// </summary>
    public bool IsCompleteGame()
    {
        if (ActiveGame != null)
        {
            if (ActiveGame.HomeTeam.UserName == GlobeData.UserName)
            {
                if (ActiveGame.HomeTeam.UsedPitchers == null)
                {
                    return true;
                }
            }
            else
            {
                if (ActiveGame.VisitingTeam.UsedPitchers == null)
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Notification slots 0, 1 and 2 in Platform.notification pair with FieldReward, DailyReward
    /// and HintLogin. Each one is switched on or off every call, and HintLogin is always switched
    /// off.
    /// </summary>
    public void SetNotification()
    {
        if (instance != null)
        {
            //Notification Quried field Reward 
            if (StoreManager != null)
            {
                StadiumData stadiumData = StoreManager.myTeamData.stadiumData;
                if (stadiumData != null)
                {
                    if (stadiumData.IsReady())
                    {
                        Platform.setNotification(Notification.FieldReward, true, 0, Notification.FieldReward + "", Platform.notification[0]);
                    }
                    else
                    {
                        Platform.setNotification(Notification.FieldReward, false, 0, Notification.FieldReward + "", Platform.notification[0]);
                    }
                }
            }

            // A bonus day count of -1 turns the daily-reward notification off.
            if (Platform.GetBonusDayCount() != -1)
            {
                Platform.setNotification(Notification.DailyReward, true, 0, Notification.DailyReward + "", Platform.notification[1]);
            }
            else
            {
                Platform.setNotification(Notification.DailyReward, false, 0, Notification.DailyReward + "", Platform.notification[1]);
            }
            Platform.setNotification(Notification.HintLogin, false, 0, Notification.HintLogin + "", Platform.notification[2]);
        }
    }
    /// <summary>
    /// Each overload replaces matchResult with a new object, so fields it does not set keep their
    /// defaults. In this file type 0 is the end of the regular season, 1 the playoffs and 2 the
    /// cup.
    /// </summary>
    public void SetResult(int type, int rank)
    {
        StoreManager.myTeamData.matchResult = new MatchResultData();
        StoreManager.myTeamData.matchResult.type = type;
        StoreManager.myTeamData.matchResult.rank = rank;
    }
    public void SetResult(int type, int rank, bool isShort)
    {
        StoreManager.myTeamData.matchResult = new MatchResultData();
        StoreManager.myTeamData.matchResult.type = type;
        StoreManager.myTeamData.matchResult.rank = rank;
        StoreManager.myTeamData.matchResult.isShort = isShort;
    }
    public void SetResult(int type, int rank, int winNum, bool isFinal, bool isShort)
    {
        StoreManager.myTeamData.matchResult = new MatchResultData();
        StoreManager.myTeamData.matchResult.type = type;
        StoreManager.myTeamData.matchResult.rank = rank;
        StoreManager.myTeamData.matchResult.winNum = winNum;
        StoreManager.myTeamData.matchResult.isFinal = isFinal;
        StoreManager.myTeamData.matchResult.isShort = isShort;
    }
    public bool ShouldLevelUp()
    {
        return StoreManager.myTeamData.levelDataAndDailyTask.ShouldLevlUp();
    }
    /// <summary>
    /// Runs after Awake's Init. Each of the two adjustments saves on its own when it changes
    /// something.
    /// </summary>
    void Start()
    {
        if (!StoreManager.myTeamData.isFirst)
        {
            InitFirst();
        }
        if (StoreManager.myTeamData.levelDataAndDailyTask.levelNum >= 3)
        {
            StoreManager.myTeamData.unlockBatterChallenge = true;
            StoreManager.Save();
        }
        // Raises coachLevel to a minimum of 2 for any save below it.
        if (StoreManager.myTeamData.coachLevel < 2)
        {
            StoreManager.myTeamData.coachLevel = 2;
            StoreManager.Save();
        }

    }
    /// <summary>
    /// Records one finished game. Played games (isAuto false) take scores from ActiveGame, and auto
    /// games take sc1 for the user and sc2 for the opponent. Task progress and stats are updated
    /// for all modes, then the mode's own state is advanced, and everything is saved once at the
    /// end.
    /// </summary>
    public void StoreMatchupGameResult(EMatchType matchup, bool isVictory, bool isAuto = false, int sc1 =-1, int sc2 =-1, int hit= -1)
    {
        MyLevelDataAndDailyTask levelDataAndDailyTask = StoreManager.myTeamData.levelDataAndDailyTask;
        MyStatsData statsData = StoreManager.myTeamData.statsData;
        GameDataList gameDataList = StoreManager.gameDataList;

        if (!isAuto)
        {
            // Only this branch reads ActiveGame, so played games need it set, while auto games
            // rely on sc1 and sc2 being passed in.
            levelDataAndDailyTask.UpdateLevelUpAndDailyTask(ETask.ScoresPerGame, GetUserScore(), -1, -1);
            if (GetOpScore() == 0)
            {
                levelDataAndDailyTask.UpdateLevelUpAndDailyTask(ETask.Shutout, -1, -1, -1);
                levelDataAndDailyTask.UpdateLevelUpAndDailyTask(ETask.ShutoutAndScores, GetUserScore(), -1, -1);
            }
            if (IsCompleteGame())
            {
                levelDataAndDailyTask.UpdateBehavior(1, 16);
            }

            if (matchup == EMatchType.LeagueGame)
            {
                int fid = 0;
                // Event id is finalNum * 100 + gameNum, so regular-season game 5 logs 5 and
                // playoff round 2 game 3 logs 203. Start and finish are logged together here.
                fid = instance.StoreManager.myTeamData.seasonData.finalNum * 100 +
                                       instance.StoreManager.myTeamData.seasonData.gameNum;
                if (instance.StoreManager.myTeamData.seasonData.type == SeasonType.SHORT)
                {
                    //FLURRY - Start Small Season
                    Platform.FlurryLogEvent(Flurry.Season, FlurryType.SeasonSmallIndexStart, fid);
                    //FLURRY - End Small Season
                    Platform.FlurryLogEvent(Flurry.Season, FlurryType.SeasonSmallIndexFinish, fid);
                }
                else
                {
                    //FLURRY - Start Big Season
                    Platform.FlurryLogEvent(Flurry.Season, FlurryType.SeasonBigIndexStart, fid);
                    //FLURRY - End Big Season
                    Platform.FlurryLogEvent(Flurry.Season, FlurryType.SeasonBigIndexFinish, fid);
                }
            }

        }
        else
        {
            // Only auto games add to the Scores task; played games update ScoresPerGame alone.
            levelDataAndDailyTask.UpdateLevelUpAndDailyTask(ETask.Scores, sc1, -1, -1);
            levelDataAndDailyTask.UpdateLevelUpAndDailyTask(ETask.ScoresPerGame, sc1, -1, -1);
            if (sc2 == 0)
            {
                levelDataAndDailyTask.UpdateLevelUpAndDailyTask(ETask.Shutout, -1, -1, -1);
                levelDataAndDailyTask.UpdateLevelUpAndDailyTask(ETask.ShutoutAndScores, sc1, -1, -1);
            }

            if (matchup == EMatchType.CupGame)
            {
                //FLURRY - Play Cup

                int difficulty = instance.StoreManager.myTeamData.cupDiffNum;
                int round = instance.StoreManager.myTeamData.cupData.roundNum;
                Platform.FlurryLogEvent(Flurry.Cup, FlurryType.CupStart, difficulty * 10 + round);
                int eventCode = difficulty * 10 + round;
                if (isVictory)
                {
                    eventCode *= 10;
                }
                else
                {
                    eventCode = eventCode * 10 + 1;
                }
                Platform.FlurryLogEvent(Flurry.Cup, FlurryType.Finished, eventCode);
            }
            else if (matchup == EMatchType.LeagueGame)
            {
                levelDataAndDailyTask.UpdateLevelUpAndDailyTask(ETask.Behavior, 1, 29, -1);
            }

        }
        // Every game counts toward behavior 1, 2 and the overall Games stat, and the switch adds
        // the per-mode count.
        levelDataAndDailyTask.UpdateLevelUpAndDailyTask(ETask.Behavior, 1, 2, -1);
        statsData.allGame[(int)ETeamStats.Games]++;

        switch (matchup)
        {
            case EMatchType.QuickGame:
                levelDataAndDailyTask.UpdateLevelUpAndDailyTask(ETask.Behavior, 1, 5, -1);
                statsData.quickGame[(int)ETeamStats.Games]++;
                break;
            case EMatchType.LeagueGame:
                levelDataAndDailyTask.UpdateLevelUpAndDailyTask(ETask.Behavior, 1, 3, -1);
                statsData.season[(int)ETeamStats.Games]++;
                break;
            case EMatchType.CupGame:
                levelDataAndDailyTask.UpdateLevelUpAndDailyTask(ETask.Behavior, 1, 4, -1);
                statsData.cup[(int)ETeamStats.Games]++;
                break;

        }

        if (isVictory)
        {
            levelDataAndDailyTask.UpdateLevelUpAndDailyTask(ETask.WinGame, 1, 0, -1);
            statsData.allGame[(int)ETeamStats.Wins]++;
            switch (matchup)
            {
                case EMatchType.QuickGame:
                    levelDataAndDailyTask.UpdateLevelUpAndDailyTask(ETask.WinGame, 1, 3, -1);
                    statsData.quickGame[(int)ETeamStats.Wins]++;
                    break;
                case EMatchType.LeagueGame:
                    levelDataAndDailyTask.UpdateLevelUpAndDailyTask(ETask.WinGame, 1, 1, -1);
                    statsData.season[(int)ETeamStats.Wins]++;
                    break;
                case EMatchType.CupGame:
                    levelDataAndDailyTask.UpdateLevelUpAndDailyTask(ETask.WinGame, 1, 2, -1);
                    statsData.cup[(int)ETeamStats.Wins]++;
                    break;
            }
        }

        // Called once per recorded game, after every behavior and win counter above is updated.
        levelDataAndDailyTask.InitBehaviorGame();

        if (matchup == EMatchType.LeagueGame)
        {
            MySeasonData seasonData = StoreManager.myTeamData.seasonData;
            if (seasonData.finalNum == 0) //Regular Season
            {
                // victory[0] is the user and victory[opponentId] is this game's opponent.
                int opponentId = seasonData.GetTeamNum(seasonData.gameNum);
                if (isVictory)
                {
                    StoreManager.myTeamData.seasonData.victory[0]++;
                }
                else
                {
                    StoreManager.myTeamData.seasonData.victory[opponentId]++;
                }

                // The other 16 of teams 1-17 are paired at random by sorting on a random number,
                // and each pair is simulated. Writing fields into pairing[idx] directly works only if
                // MyNode is a value type.
                MyNode[] pairing = new MyNode[16];

                int idx = 0;
                for (int i = 1; i < 18; i++)
                {
                    if (i != opponentId)
                    {
                        pairing[idx].id = i;
                        pairing[idx].num = Random.Range(0, 100);
                        idx++;
                    }
                }
                // Sorting on the random num field shuffles the 16 other teams; adjacent entries
                // then play each other in the loop below.
                System.Array.Sort(pairing);
                int autoScore1, autoScore2;
                // Eight simulated games. Team ids 1-17 index rosterData at id - 1 and victory at
                // id, so victory needs room for indices 0-17.
                for (int i = 0; i < 16; i += 2)
                {
                    if (AutoGame(seasonData.rosterData[pairing[i].id - 1],
                        seasonData.rosterData[pairing[i + 1].id - 1], out autoScore1, out autoScore2))
                    {
                        seasonData.victory[pairing[i].id]++;
                    }
                    else
                    {
                        seasonData.victory[pairing[i + 1].id]++;
                    }
                }
                // Ranks are rebuilt only after the user's result and all eight simulated results
                // are counted.
                seasonData.SetRegularRank();
                if (seasonData.type == SeasonType.LONG)
                {
                    // The check runs before gameNum is incremented at the end of this method, so
                    // the long regular season closes on the game recorded with gameNum 30 (8 for
                    // short seasons).
                    if (seasonData.gameNum == 30)
                    {
                        levelDataAndDailyTask.UpdateLevelUpAndDailyTask(ETask.RegluarSeason, -1, -1, -1);
                        // Reaching the final raises seasonDiffNum by one, capped at 8, and records
                        // a type 0 result with isFinal true. Missing it clears seasonData, which
                        // also skips the gameNum increment below.
                        if (seasonData.SetFinalFirstArry())
                        {
                            levelDataAndDailyTask.UpdateLevelUpAndDailyTask(ETask.SeasonFianl, -1, -1, -1);
                            if (this.StoreManager.myTeamData.seasonDiffNum < 8)
                            {
                                this.StoreManager.myTeamData.seasonDiffNum += 1;
                            }
                            SetResult(0, seasonData.GetRank(0), seasonData.victory[0], true, false);
                            Debug.Log("in Final");
                        }
                        else
                        {
                            SetResult(0, seasonData.GetRank(0), seasonData.victory[0], false, false);
                            Debug.Log("Not in Final");
                            this.StoreManager.myTeamData.seasonData = null;
                        }

                    }
                }
                else
                {
                    if (seasonData.gameNum == 8)
                    {
                        levelDataAndDailyTask.UpdateLevelUpAndDailyTask(ETask.RegluarSeason, -1, -1, -1);
                        if (seasonData.SetFinalFirstArry())
                        {
                            levelDataAndDailyTask.UpdateLevelUpAndDailyTask(ETask.SeasonFianl, -1, -1, -1);
                            if (this.StoreManager.myTeamData.seasonDiffNum < 8)
                            {
                                this.StoreManager.myTeamData.seasonDiffNum += 1;
                            }
                            SetResult(0, seasonData.GetRank(0), seasonData.victory[0], true, true);
                            Debug.Log("in Final");
                        }
                        else
                        {
                            SetResult(0, seasonData.GetRank(0), seasonData.victory[0], false, true);
                            Debug.Log("Not in Final");
                            this.StoreManager.myTeamData.seasonData = null;
                        }
                    }
                }


            }
            else
            {
                // In the playoffs, finalNum picks the series and indexes the table that gives the
                // number of wins or losses that decides it.
                bool isShort;
                int gamesToDecide = 0;

                if (seasonData.type == SeasonType.LONG)
                {
                    gamesToDecide = GlobeData.FinalGameNum[seasonData.finalNum];
                    isShort = false;
                }
                else
                {
                    gamesToDecide = GlobeData.FinalShortGameNum[seasonData.finalNum];
                    isShort = true;
                }
                if (isVictory)
                {
                    seasonData.finalVictory[seasonData.finalNum]++;
                    if (seasonData.finalVictory[seasonData.finalNum] == gamesToDecide)
                    {
                        // Winning series 3 makes the user champion: rank 4 result, a Titles stat
                        // and seasonData cleared. Winning series 1 or 2 sets up the next series
                        // through SetFinalSecordArry or SetFinalThirdArry.
                        if (seasonData.finalNum == 3)
                        {
                            levelDataAndDailyTask.UpdateLevelUpAndDailyTask(ETask.SeasonRank, 0, -1, -1);
                            statsData.season[(int)ETeamStats.Titles]++;
                            Debug.Log("Champion");
                            SetResult(1, 4, isShort);
                            this.StoreManager.myTeamData.seasonData = null;
                        }
                        else if (seasonData.finalNum == 1)
                        {
                            seasonData.SetFinalSecordArry();
                        }
                        else
                        {
                            seasonData.SetFinalThirdArry();
                        }

                    }
                }
                else
                {
                    seasonData.finalLose[seasonData.finalNum]++;
                    // Losing the deciding game records the series number as the rank: 1 or 2 for
                    // those series, and 3 for any other finalNum, which also updates SeasonRank.
                    if (seasonData.finalLose[seasonData.finalNum] == gamesToDecide)
                    {
                        if (seasonData.finalNum == 1)
                        {
                            SetResult(1, 1, isShort);
                            Debug.Log("First");
                        }
                        else if (seasonData.finalNum == 2)
                        {
                            SetResult(1, 2, isShort);
                            Debug.Log("Second");
                        }
                        else
                        {
                            SetResult(1, 3, isShort);
                            levelDataAndDailyTask.UpdateLevelUpAndDailyTask(ETask.SeasonRank, 1, -1, -1);
                            Debug.Log("Third");
                        }
                    }
                }
            }
            // seasonData is null here when the season ended in this call, so only a running season
            // advances its game counter.
            if (StoreManager.myTeamData.seasonData != null)
            {
                StoreManager.myTeamData.seasonData.gameNum++;
            }
        }
        else if (matchup == EMatchType.QuickGame)
        {
            // The quick game's result goes to quickData. The game is then removed from
            // gameDataList by its object when ActiveGame is set, or by the "QuickGame" key
            // otherwise.
            StoreManager.myTeamData.quickData.SetReslut(isVictory);
            int diff = instance.StoreManager.myTeamData.quickData.difficulty;
            if (isVictory)
            {
                //FLURRY - Play Quick

                Platform.FlurryLogEvent(Flurry.QuickMacth, FlurryType.GameWin, diff);
            }
            Platform.FlurryLogEvent(Flurry.QuickMacth, FlurryType.GameFinish, diff);
            if (ActiveGame != null)
            {
                gameDataList.Remove(ActiveGame);
            }
            else
            {
                gameDataList.Remove("QuickGame");
            }

        }
        else if (matchup == EMatchType.CupGame)
        {
            // A win in round 3 takes the cup with rank 5. A win in an earlier round advances
            // roundNum and reports roundNum + 1 to the CupRound task. A loss records rank roundNum
            // + 1, so round 0 shows as 1.
            if (isVictory)
            {
                if (StoreManager.myTeamData.cupData.roundNum == 3)
                {
                    Debug.Log("Win xxxxxxxxxxxxx");
                    SetResult(2, 5);
                    statsData.cup[(int)ETeamStats.Titles]++;
                    levelDataAndDailyTask.UpdateLevelUpAndDailyTask(ETask.CupRound, 5, -1, -1);
                }
                else
                {
                    this.StoreManager.myTeamData.cupData.roundNum++;
                    levelDataAndDailyTask.UpdateLevelUpAndDailyTask(ETask.CupRound, this.StoreManager.myTeamData.cupData.roundNum + 1, -1, -1);
                }
            }
            else
            {
                Debug.Log("Lose " + (StoreManager.myTeamData.cupData.roundNum + 1));
                SetResult(2, StoreManager.myTeamData.cupData.roundNum + 1);
                levelDataAndDailyTask.UpdateLevelUpAndDailyTask(ETask.CupRound, this.StoreManager.myTeamData.cupData.roundNum + 1, -1, -1);
            }
        }

        // One save covers every change made above.
        this.StoreManager.Save();
    }
    /// <summary>
    /// Forwards back-key handling to BackKeyManager every frame once its instance exists.
    /// </summary>
    void Update()
    {


        if (BackKeyManager.Instance != null)
            BackKeyManager.Instance.CheckBackKey();
    }

}
