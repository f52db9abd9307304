using UnityEngine;

/// <summary>
/// The match's score display: inning, score, count and runners, redrawn every frame from the active game.
/// </summary>
public class ScoreBoard : MonoBehaviour
{
	public UILabel inning;

	public UILabel visitScore;

	public UILabel homeScore;

	public UILabel balls;

	public UILabel strikes;

	public UILabel outs;

	public UILabel bases;

	void Update()
	{
		GameData game = AppManager.instance.ActiveGame;
		ScoreboardData board = game.Scoreboard;
		inning.text = PlayerUtils.GetInning(board.Inning, board.InningHalf);
		visitScore.text = game.VisitingTeam.RosterData.Name + " " + board.VisitingTeamScore;
		homeScore.text = game.HomeTeam.RosterData.Name + " " + board.HomeTeamScore;
		balls.text = "BALLS " + board.Balls;
		strikes.text = "STRIKES " + board.Strikes;
		outs.text = "OUTS " + board.Outs;
		bases.text = "ON BASE" + (game.ManOnBase(1) ? " 1ST" : "") + (game.ManOnBase(2) ? " 2ND" : "") + (game.ManOnBase(3) ? " 3RD" : "");
	}
}
