/*
 * Looks the player up by id through StorageManager, loads his photo from Resources under Player/
 * plus his photo name, and sets the stars and background from his overall rating. Show3 then
 * writes either the batting trio or the pitching trio into the same three label and number slots,
 * chosen by IsBatter.
 */
using UnityEngine;

/// <summary>
/// A player's card: name, photo, position, stars, handedness and three ratings (batting or
/// pitching).
/// </summary>
public class DialogPlayerInfo : UIDialog
{
	public UILabel playerName;
	public UITexture playerImg;
	public UILabel labelPosition;
	public UISprite[] stars;
	public UISprite[] playerBg;
	public UILabel labelHand;
	/// <summary>
	/// Three rating names and their values.
	/// </summary>
	public UILabel[] labels;
	public UILabel[] nums;

	public void Setup(int playerID)
	{
		PlayerData playerData = AppManager.instance.StorageManager.GetPlayerByID(playerID);
		playerName.text = playerData.PlayerName;
		playerImg.mainTexture = (Texture)Resources.Load("Player/" + playerData.Photo);
		labelPosition.text = PlayerUtils.Abbr(playerData.PlayerPosition);
		PlayerUtils.SetStar(stars, playerData.OverallRating);
		PlayerUtils.SetPlayerBg(playerBg, playerData.OverallRating);
		// Any handedness other than Left shows R.
		labelHand.text = playerData.Handedness == EHandedness.Left ? "L" : "R";
		if (playerData.IsBatter())
		{
			Show3("PWR", playerData.PowerRating, "HIT", playerData.HittingRating, "SPD", playerData.SpeedRating);
		}
		else
		{
			Show3("ARM", playerData.ArmRating, "CTL", playerData.ControlRating, "STF", playerData.StuffRating);
		}
	}

	/// <summary>
	/// labels and nums each need at least three entries; each name goes with the number in the same
	/// slot.
	/// </summary>
	private void Show3(string name1, int num1, string name2, int num2, string name3, int num3)
	{
		labels[0].text = name1;
		labels[1].text = name2;
		labels[2].text = name3;
		nums[0].text = num1.ToString();
		nums[1].text = num2.ToString();
		nums[2].text = num3.ToString();
	}
}
