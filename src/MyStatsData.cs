public class MyStatsData
{
    public int[] allGame = new int[5];
    public int[] season = new int[5];
    public int[] cup = new int[5];
    public int[] quickGame = new int[5];

    public DictionaryOfStats playerStats = new DictionaryOfStats();
    public Stats team = new Stats();    

    /// <summary>
    /// arry[0] is games and arry[1] is wins. With no games, PCT shows 1. "#.000" drops the leading
    /// zero, so 0.5 shows ".500".
    /// </summary>
    public string GetStatsByArry(int[] arry, ETeamStats stats)
    {
        string str;
        if (stats == ETeamStats.Losses)
        {
            str = (arry[0] - arry[1]).ToString();
        }
        else if (stats == ETeamStats.PCT)
        {
            float value;
            if (arry[0] == 0)
            {
                value = 1;
            }
            else
            {
                value = (float)arry[1] / arry[0];
            }
            str = string.Format("{0:#.000}", value);
        }
        else
        {
            str = arry[(int)stats].ToString();
        }

        return str;
    }
}
