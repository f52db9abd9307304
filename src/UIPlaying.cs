using System;
using UnityEngine;

/// <summary>
/// The match scene's interface: opens the in-match dialogs and the pitch and base-running
/// controls.
/// </summary>
public class UIPlaying : MonoInstance<UIPlaying>
{
	public float MinumumClickDelay = 1.0f;

	private float lastClickTime = -1;

	private Collider lastClickCollider = null;

	public DialogGame dialogGame;

	/// <summary>
	/// Debounces taps as ShellManager.ProposeClick does: a click passes if none was accepted yet,
	/// if MinumumClickDelay of real time has passed since the last accepted one, or if it hits the
	/// same non-null collider as last time.
	/// </summary>
	public bool ProposeClick(Collider collider)
	{
		bool ans = false;
		float time = Time.realtimeSinceStartup;
		if (lastClickTime == -1 || lastClickTime + MinumumClickDelay <= time || collider == lastClickCollider && collider != null)
		{
			ans = true;
			lastClickTime = time;
			lastClickCollider = collider;
		}
		else
		{
			UnityEngine.Debug.Log("This click was too fast, skipping...");
		}
		return ans;
	}

	public void ShowBatterInfo(PlayerData pitcher, PlayerData batter, TeamData team, bool isBunt, Action bunt, bool isSteal, Action steal, bool isChange, Action change, Action hit)
	{
		throw new NotImplementedException("later issue");
	}

	public void ShowPitcherInfo(PlayerData pitcher, PlayerData batter, TeamData team, bool isPickOff, Action pickOff, bool isChange, Action change, bool isDrink, Action drink, Action throwBall)
	{
		throw new NotImplementedException("later issue");
	}

	/// <summary>
	/// isPitcher chooses a pitcher change over a pinch hitter; choice1 and choice2 are the two
	/// candidates.
	/// </summary>
	public void ShowChange(bool isPitcher, PlayerData current, PlayerData choice1, PlayerData choice2, Action action1, Action action2, Action back)
	{
		throw new NotImplementedException("later issue");
	}

	public void ShowEndOfInning(string title, string vName, string hName, string vScore, string hScore, int vArtId, int hArtId, bool autoMode, Action auto, Action play)
	{
		throw new NotImplementedException("later issue");
	}

	public void ShowEndOfGame(string title, string hName, string hScore, string hHits, string hErrors, string vName, string vScore, string vHits, string vErrors, Action close)
	{
		throw new NotImplementedException("later issue");
	}

	public void ShowGoExtraBase(Action go, Action stay, string title, int nextBase, string name, int speed)
	{
		throw new NotImplementedException("later issue");
	}

	public void ShowPause(Action setting, Action home, Action resume)
	{
		throw new NotImplementedException("later issue");
	}

	/// <summary>
	/// "Great!", "Too Early!", or any other text for late.
	/// </summary>
	public void ShowDialogMidText(string str)
	{
		throw new NotImplementedException("later issue");
	}

	public void ShowDialogPurchase()
	{
		throw new NotImplementedException("later issue");
	}

	/// <summary>
	/// Runner display: which bases are taken, the speed of each runner and of the batter.
	/// </summary>
	public void ShowBaseRun(bool man1, bool man2, bool man3, int speed1, int speed2, int speed3, int batterSpeed)
	{
		throw new NotImplementedException("later issue");
	}

	public void HideBaseRun()
	{
		throw new NotImplementedException("later issue");
	}

	/// <summary>
	/// The user's pitch controls: pitch type, target and meter.
	/// </summary>
	public void ShowChoicePitch()
	{
		throw new NotImplementedException("later issue");
	}
}
