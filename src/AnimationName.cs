/*
 * Holds the animation clip names that other code passes around for batter, pitcher and catcher,
 * and fielding actions, grouped under the three headings in the comments. The fields are public
 * static and not readonly, so assigning to any of them changes the name for every later caller.
 */
using UnityEngine;

public class AnimationName
{
	//Batter
	public static string bunt = "chuji";
	public static string swingUp = "shang";
	public static string swingDown = "xia";
	public static string slide = "qianglei";
	public static string dive = "pulei_xiugai";
	public static string backAway = "chushenqiu";
	public static string hitByPitch = "chushenqiu_new";
	public static string idleBatter = "daiji";
	public static string run = "paobu";
	//Throw
	public static string celebrate = "qingzu";
	public static string throwBall = "touqiu";
	public static string throwBallLeft = "zuoshoutouqiu";
	public static string catchCatcher = "bushou_jieqiu";
	public static string catchCatcherLeftUp = "zuoshangjieqiu";
	public static string catchCatcherRightUp = "youshangjieqiu";
	public static string catchCatcherLeftDown = "zuoxiajieqiu";
	public static string catchCatcherRightDown = "youxiajieqiu";
	public static string idleCatcher = "bushoudaiji";
	public static string idlePlayer = "daiji_bushou";
	public static string idleThrow = "touqiudaiji";
	public static string idleThrowLeft = "zuoshoutouqiu_daiji";
	//Play
	public static string errorBall = "jieqiushibai"; 
	public static string fieldingThrow = "chuanqiu_2";
	public static string highCatch = "jieqiu";
	public static string medCatch = "jieqiu_2";
	public static string lowCatch = "jiedigunqiu";
	/// <summary>
	/// Shares its value with medCatch, just as picherHide shares its value with backAway, so each
	/// pair plays the same clip.
	/// </summary>
	public static string stretchCatch = "jieqiu_2";
	public static string picherHide = "chushenqiu";
	public static string tossThrow = "chuanqiu";
}
