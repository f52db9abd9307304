/*
 * Holds one season of an 18-team league, from schedule to finals. Slots 0–17 fall into six groups
 * of three by slot / 3. Groups 0–2 form one league and 3–5 the other, and group g is paired with g
 * + 3. gameNum walks schedule, and GetTeamNum, IsHomeTeam and the date lookups read its current
 * entry. SetRegularRank orders each district by wins, and the finals need SetFinalFirstArry,
 * SetFinalSecordArry and SetFinalThirdArry in that order, each reading what the previous one
 * filled, with team 0 as the team whose slot and opponent they track.
 */
using System;
using System.Collections.Generic;

public class MySeasonData
{
    public RosterData[] rosterData;         //赛季队伍数据
    public int gameNum;                     //赛季比赛场数
    public int[] schedule;                //赛程时间表,18个id主场，18个id客场

    public int[] districtNum;            //大区积分 平时填1-18，切换赛程用0-17
    public int[] hashNum;                //hash表赋值
    public int[] victory;                //胜场赋值，下标为平时id号。

    public int finalNum;                 //当前最终赛的轮次
    public int[] finalFirstOrder;        //第一轮排号
    public int[] finalSecondOrder;       //第二轮排号
    public int[] finalThirdOrder;        //第三轮排号

    public int[][] regularRank;          //常规赛排名，下标为大区第几个id

    public int[] finalVictory;           //每个队的胜场数
    public int[] finalLose;              //每个队的负场数
    public int[] finalOrder;             //比赛序号

    public int resetGameNum;             //重置赛程的场数
    public int resetTime;                //重置赛程的时间

    public SeasonType type;

    public MySeasonData()
    {
    }

    /// <summary>
    /// True when one slot's group is exactly three past the other's: for 1 and 11, 1/3 = 0 and 11/3
    /// = 3, so true.
    /// </summary>
    private bool DifferentLeagueSameRegion(int x, int y)
    {
        if (x < y)
        {
            if (x / 3 + 3 == y / 3)
            {
                return true;
            }
        }
        else
        {
            if (y / 3 + 3 == x / 3)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// gameNum is 1-based and hides the field; a short season first maps it through ShortDateNum to
    /// a 1-based game of the long calendar.
    /// </summary>
    public int GetDateDay(int gameNum)
    {
        if (type == SeasonType.SHORT)
        {
            gameNum = GlobeData.ShortDateNum[gameNum - 1];
        }
        return GlobeData.SeasonDay[gameNum - 1];
    }

    public int GetDateMonth(int gameNum)
    {
        if(type == SeasonType.SHORT)
        {
            gameNum = GlobeData.ShortDateNum[gameNum - 1];
        }
        return GlobeData.SeasonMonth[gameNum - 1];
    }

    public int GetFinalTeamNum()
    {
        if (finalNum == 1)
        {
            // finalOrder[finalNum - 1] is team 0's slot this round, and XOR 1 gives the other slot
            // of its pair (0,1), (2,3)…; slot 5 gives 4, so the opponent is finalFirstOrder[4]. A
            // finalNum of 3 or more reads the third round.
            return finalFirstOrder[finalOrder[finalNum - 1] ^ 1];
        }
        else if (finalNum == 2)
        {
            return finalSecondOrder[finalOrder[finalNum - 1] ^ 1];
        }
        else
        {
            return finalThirdOrder[finalOrder[finalNum - 1] ^ 1];
        }

    }
    public int GetGb(int id)
    {
        // Games behind the district leader: a leader with 10 wins and a team with 7 give 3. Needs
        // SetRegularRank first.
        int iDistrict = districtNum[id] / 3;
        int iFirstTeamId = regularRank[iDistrict][0];
        return victory[iFirstTeamId] - victory[id];
    }

    public int GetMaxNum(int x, int y, int num)
    {
        // Over districts x to y, picks the team at rank position num with most wins; strict <
        // keeps the earlier district on a tie, and -1 comes back only if x > y.
        int iGetNum = -1;
        int iMax = -100;
        for (int i = x; i <= y; i++)
        {
            if (iMax < victory[regularRank[i][num]])
            {
                iMax = victory[regularRank[i][num]];
                iGetNum = regularRank[i][num];
            }
        }
        return iGetNum;
    }

    public int GetRank(int teamNum)
    {
        int district = districtNum[teamNum] / 3;
        int[] ranks = GetRankByDistrict(district);
        if (ranks[0] == teamNum)
        {
            return 1;
        }
        else if (ranks[1] == teamNum)
        {
            return 2;
        }
        // Any team not in position 0 or 1, even one not in the district, gets 3.
        return 3;
    }
    public int[] GetRankByDistrict(int district)
    {
        return this.regularRank[district];
    }

    /// <summary>
    /// 带活动赛用这个
    /// </summary>
    public RosterData GetRosterData()
    {
        int teamNum;
        // finalNum 0 means regular season, so the opponent comes from the schedule; rosterData is
        // indexed by team number minus one.
        if (finalNum == 0)
        {
            teamNum = GetTeamNum(gameNum);
        }
        else
        {
            teamNum = GetFinalTeamNum();
        }

        return rosterData[teamNum - 1];
    }
    public int GetTeamNum(int num)
    {
        // Away games are stored as id + 18. The offset is left out, not stripped from the stored
        // schedule, before mapping the slot through hashNum.
        return hashNum[schedule[num - 1] % 18];
    }

    public void Init(SeasonType type)
    { 
        // 年数记录
        AppManager.instance.StoreManager.myTeamData.seasonYears++;

        // Allocates the arrays the rank and finals methods write into; schedule is allocated by
        // SetSchedule. Each call also adds a year to the stored team data.
        gameNum = 1;
        districtNum = new int[18];
        hashNum = new int[18];
        victory = new int[18];

        finalFirstOrder = new int[8];
        finalSecondOrder = new int[4];
        finalThirdOrder = new int[2];

        regularRank = new int[6][];
        for (int i = 0; i < 6; i++)
        {
            regularRank[i] = new int[3];
        }

        finalNum = 0;
        // These are indexed by finalNum (1 to 3) in IsHomeTeamInFinal, so index 0 stays unused.
        finalVictory = new int[4];
        finalLose = new int[4];
        finalOrder = new int[4];

        this.type = type;
    }

    public bool IsHomeTeam()
    {
        // Slot values 0–17 are home games.
        return schedule[gameNum - 1] < 18;
    }

    public bool IsHomeTeamInFinal()
    {
        bool bHome = false;
        int teamNum = GetFinalTeamNum();
        // A tie in wins still gives team 0 home advantage.
        if (victory[0] >= victory[teamNum])
        {
            bHome = true;
        }

        // The side with advantage is home when games played this round is even: 1 win, 0 losses is
        // odd, so it plays away.
        if (bHome)
        {
            return (finalVictory[finalNum] + finalLose[finalNum]) % 2 == 0;
        }
        else
        {
            return (finalVictory[finalNum] + finalLose[finalNum]) % 2 != 0;
        }
    }

    private bool SameLeagueDifferentRegion(int x, int y)
    {
        if (SameLeagueSameRegion(x, y))
        {
            return false;
        }

        // Reached only for different groups: 2 and 7 give true, 2 and 10 give false.
        if (x < 9 && y < 9)
        {
            return true;
        }
        if (x >= 9 && y >= 9)
        {
            return true;
        }
        return false;
    }
       
    private bool SameLeagueSameRegion(int x, int y)
    {
        return (x / 3) == (y / 3);
    }

    public bool SetFinalFirstArry()
    {
        // Reads regularRank, so SetRegularRank must come first.
        finalNum = 1;

        //记录排名
        finalFirstOrder[0] = GetMaxNum(0, 2, 0);
        finalFirstOrder[1] = GetMaxNum(0, 2, 1);

        // Slot 0 is the best winner of districts 0–2 and slot 1 the best runner-up; the other two
        // winners fill slots 2 and 3, chosen by which district gave slot 0.
        if (finalFirstOrder[0] == regularRank[0][0])
        {
            finalFirstOrder[2] = regularRank[1][0];
            finalFirstOrder[3] = regularRank[2][0];
        }
        else if (finalFirstOrder[0] == regularRank[1][0])
        {
            finalFirstOrder[2] = regularRank[0][0];
            finalFirstOrder[3] = regularRank[2][0];
        }
        else
        {
            finalFirstOrder[2] = regularRank[0][0];
            finalFirstOrder[3] = regularRank[1][0];
        }

        finalFirstOrder[4] = GetMaxNum(3, 5, 0);
        finalFirstOrder[5] = GetMaxNum(3, 5, 1);

        if (finalFirstOrder[4] == regularRank[3][0])
        {
            finalFirstOrder[6] = regularRank[4][0];
            finalFirstOrder[7] = regularRank[5][0];
        }
        else if (finalFirstOrder[4] == regularRank[4][0])
        {
            finalFirstOrder[6] = regularRank[3][0];
            finalFirstOrder[7] = regularRank[5][0];
        }
        else
        {
            finalFirstOrder[6] = regularRank[3][0];
            finalFirstOrder[7] = regularRank[4][0];
        }

        // False means team 0 is not in the bracket, and finalOrder[0] is left as it was.
        for (int i = 0; i < 8; i++)
        {
            if (finalFirstOrder[i] == 0)
            {
                finalOrder[0] = i;
                return true;
            }
        }

        return false;
    }

    public void SetFinalSecordArry()
    {
        finalNum = 2;

        for (int i = 0; i < 8; i = i + 2)
        {
            // Pairs (0,1)…(6,7) feed second-round slots 0–3. Team 0's pair is not simulated: its
            // slot gets 0 and its pair index goes to finalOrder[1]. AutoGame plays the rest, and
            // true advances the first team.
            if (finalFirstOrder[i] == 0 || finalFirstOrder[i + 1] == 0)
            {
                finalOrder[1] = i / 2;
                finalSecondOrder[i / 2] = 0;
            }
            else
            {
                int isFind, error;
                if (AppManager.instance.AutoGame(rosterData[finalFirstOrder[i] - 1], rosterData[finalFirstOrder[i + 1] - 1], out isFind, out error))
                {
                    finalSecondOrder[i / 2] = finalFirstOrder[i];
                }
                else
                {
                    finalSecondOrder[i / 2] = finalFirstOrder[i + 1];
                }
            }
        }
    }

    public void SetFinalThirdArry()
    {
        finalNum = 3;

        // Same over (0,1) and (2,3), so the winners of the two league halves meet in
        // finalThirdOrder.
        for (int i = 0; i < 4; i = i + 2)
        {
            if (finalSecondOrder[i] == 0 || finalSecondOrder[i + 1] == 0)
            {
                this.finalOrder[2] = i / 2;
                this.finalThirdOrder[i / 2] = 0;
            }
            else
            {
                int isFind, error;
                if (AppManager.instance.AutoGame(rosterData[finalSecondOrder[i] - 1]
                    , rosterData[finalSecondOrder[i + 1] - 1], out isFind, out error))
                {
                    finalThirdOrder[i / 2] = finalSecondOrder[i];
                }
                else
                {
                    finalThirdOrder[i / 2] = finalSecondOrder[i + 1];
                }
            }

        }
    }

    public void SetRegularRank()
    {
        MyNode[] node = new MyNode[18];
        for (int i = 0; i < 18; i++)
        {
            node[i].id = i;
            node[i].num = victory[i];
        }
        // The order comes from MyNode's comparison, so regularRank[d][0] is whichever district
        // team sorts first.
        Array.Sort(node);
        int[] filled = new int[6];
        for (int i = 0; i < 18; i++)
        {
            int district = districtNum[node[i].id] / 3;
            // filled counts each district's teams; a fourth team in one district would overrun its
            // row of three.
            regularRank[district][filled[district]++] = node[i].id;
        }
    }

    public void SetSchedule(int id)
    {
        if (type == SeasonType.LONG)
        {
            schedule = new int[30];
        }
        else if (type == SeasonType.SHORT)
        {
            schedule = new int[8];
        }

        int iRandom, iSumNum;

        List<int> sameDistrict = new List<int>();
        List<int> sameLeague = new List<int>();
        List<int> otherLeague = new List<int>();

        // Group mates go in three times each and other slots once, each as home i and away i + 18.
        // That gives 12 group entries, 12 from the rest of the same half and 6 from the paired
        // group: 30, the long length.
        for (int i = 0; i < 18; i++)
        {
            if (i != id)
            {
                if (SameLeagueSameRegion(i, id))
                {
                    for (int j = 0; j < 3; j++)
                    {
                        sameDistrict.Add(i);
                        sameDistrict.Add(i + 18);
                    }
                }

                if (SameLeagueDifferentRegion(i, id))
                {
                    sameLeague.Add(i);
                    sameLeague.Add(i + 18);
                }

                if (DifferentLeagueSameRegion(i, id))
                {
                    otherLeague.Add(i);
                    otherLeague.Add(i + 18);
                }
            }
        }

        if (type == SeasonType.LONG)
        {
            for (int i = 0; i < 30; i++)
            {
                // The pattern picks each game's pool, and draws are random without replacement.
                // List.Remove drops the first equal value, which suits repeated entries. Each pool
                // must hold as many entries as games drawing from it.
                if (GlobeData.SeasonSchedule[i] == 0)
                {
                    iSumNum = sameDistrict.Count;
                    iRandom = UnityEngine.Random.Range(0, iSumNum);
                    schedule[i] = sameDistrict[iRandom];
                    sameDistrict.Remove(schedule[i]);
                }
                else if (GlobeData.SeasonSchedule[i] == 1)
                {
                    iSumNum = sameLeague.Count;
                    iRandom = UnityEngine.Random.Range(0, iSumNum);
                    schedule[i] = sameLeague[iRandom];
                    sameLeague.Remove(schedule[i]);
                }
                else if (GlobeData.SeasonSchedule[i] == 2)
                {
                    iSumNum = otherLeague.Count;
                    iRandom = UnityEngine.Random.Range(0, iSumNum);
                    schedule[i] = otherLeague[iRandom];
                    otherLeague.Remove(schedule[i]);
                }
            }
        }
        else if (type == SeasonType.SHORT)
        {
            // The short season draws 8 games from the same pools, and leftover entries go unused.
            for (int i = 0; i < 8; i++)
            {
                if (GlobeData.SeasonShortSchedule[i] == 0)
                {
                    iSumNum = sameDistrict.Count;
                    iRandom = UnityEngine.Random.Range(0, iSumNum);
                    schedule[i] = sameDistrict[iRandom];
                    sameDistrict.Remove(schedule[i]);
                }
                else if (GlobeData.SeasonShortSchedule[i] == 1)
                {
                    iSumNum = sameLeague.Count;
                    iRandom = UnityEngine.Random.Range(0, iSumNum);
                    schedule[i] = sameLeague[iRandom];
                    sameLeague.Remove(schedule[i]);
                }
                else if (GlobeData.SeasonShortSchedule[i] == 2)
                {
                    iSumNum = otherLeague.Count;
                    iRandom = UnityEngine.Random.Range(0, iSumNum);
                    schedule[i] = otherLeague[iRandom];
                    otherLeague.Remove(schedule[i]);
                }
            }
        }       
    }    
}
