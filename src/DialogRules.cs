/*
 * Setup writes the fixed rules text, covering the three match types and team levelling, into one
 * label, one line each.
 */
using UnityEngine;

public class DialogRules : UIDialog
{
	public UILabel labelInfo;

	public void Setup()
	{
		labelInfo.text = "Quick Game: one game against a team of your level.\n"
			+ "Season: a long (30 games) or short (8 games) season, then the playoffs.\n"
			+ "Cup: pay the entry fee and win four rounds in a row for the cup reward.\n"
			+ "Win games and finish tasks to level up your team.";
	}
}
