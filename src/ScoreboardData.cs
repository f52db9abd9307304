/*
 * Holds one snapshot of a game's scoreboard as plain integer properties: ball and strike count,
 * outs, inning and half, base occupants and both team scores. XmlSerializer writes and reads it
 * under the type name ScoreboardData.
 */
using System;
using System.Xml.Serialization;

[XmlType("ScoreboardData"), Serializable]
public class ScoreboardData
{
    public int Balls { get; set; }
    public int EarnedRunOuts { get; set; }
    public int EarnedRunPlayerOnFirst { get; set; }
    public int EarnedRunPlayerOnSecond { get; set; }
    public int EarnedRunPlayerOnThird { get; set; }
    public int HomeTeamScore { get; set; }
    public int Inning { get; set; }
    public EInningHalf InningHalf { get; set; }
    public int Outs { get; set; }
    public int PlayerOnFirst { get; set; }
    public int PlayerOnSecond { get; set; }
    public int PlayerOnThird { get; set; }
    public int Strikes { get; set; }
    public int VisitingTeamScore { get; set; }
}
