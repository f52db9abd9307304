/*
 * Holds editor-assigned references for the in-game view: hit and throw indicators, pitch buttons,
 * info, speed and pitch labels, the board, pause and base containers, the pitch controller and the
 * tutorial overlays. It declares no methods, so it only gathers these objects for any code that
 * reads its fields.
 */
using UnityEngine;

public class DialogGame : MonoBehaviour
{
	public GameObject spriteBg;

	public GameObject spriteBoxInHit;

	public GameObject spritePress;

	public GameObject spriteBall;

	public GameObject spriteCircle;

	public GameObject spriteStar;

	public GameObject spriteMove;

	public GameObject pitchAll;

	public GameObject spriteBoxInThrow;

	public GameObject moveInThrow;

	public GameObject spriteSpeedBg;

	public GameObject spriteBallHit;

	public GameObject spritePickOff;

	public GameObject[] buttonPitch;

	public GameObject buttonPause;

	public UILabel labelInfo;

	public UILabel labelSpeed;

	public UILabel labelPitch;

	public GameObject containerBoard;

	public GameObject containerPause;

	public GameObject containerBase;

	/// <summary>
	/// Markers for the batter and for each of the three bases.
	/// </summary>
	public GameObject spriteBatter;

	public GameObject spriteFirst;

	public GameObject spriteSecond;

	public GameObject spriteThird;

	public PitchController pitchController;

	public GameObject pitchBadX;

	public GameObject pitchBadY;

	public GameObject pitchThrowY;

	public GameObject tutorialsWarmUp;

	public GameObject tutorialsTapHit;

	public GameObject tutorialsBatBall;

	public GameObject tutorialsStrikeZone;

	public GameObject tutorialsStrikeOpponent;

	public GameObject tutorialsChosePitch;

	public GameObject tutorialsChosePlace;

	public GameObject tutorialsPlaceHand;

	public GameObject tutorialsEnd;

	public GameObject tutorialsEndReward;
}
