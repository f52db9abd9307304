public class MyStatsData
{
    public int[] allGame = new int[5];
    public int[] season = new int[5];
    public int[] cup = new int[5];
    public int[] quickGame = new int[5];

    public DictionaryOfStats playerStats = new DictionaryOfStats();
    public Stats team = new Stats();    

    /// <summary>
    /// record[0] is games and record[1] is wins. With no games, PCT shows 1. "#.000" drops the leading
    /// zero, so 0.5 shows ".500".
    /// </summary>
    public string GetStatsByArry(int[] record, ETeamStats stats)
    {
        string str;
        if (stats == ETeamStats.Losses)
        {
            str = (record[0] - record[1]).ToString();
        }
        else if (stats == ETeamStats.PCT)
        {
            float value;
            if (record[0] == 0)
            {
                value = 1;
            }
            else
            {
                value = (float)record[1] / record[0];
            }
            str = string.Format("{0:#.000}", value);
        }
        else
        {
            str = record[(int)stats].ToString();
        }

        return str;
    }
}
