using System;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The field of the "main" scene: ground, walls, home-run and foul-over areas, poles, the
	/// players, the ball, the camera and the strike zone (returned).
	/// </summary>
	static TargetBox MatchField()
	{
		throw new NotImplementedException("later issue: the field");
	}
}
