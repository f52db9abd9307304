using System;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The in-match interface of the "main" scene: UIPlaying, its dialogs and the scoreboard.
	/// </summary>
	static void MatchUI()
	{
		throw new NotImplementedException("later issue: the match interface");
	}
}
