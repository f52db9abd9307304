using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The match scene's interface: opens the in-match dialogs under popupsRoot, as ShellManager does
/// in the menu, and runs the runners' panel and the user's pitch controls on dialogGame.
/// </summary>
public class UIPlaying : MonoInstance<UIPlaying>
{
	public float MinumumClickDelay = 1.0f;

	private float lastClickTime = -1;

	private Collider lastClickCollider = null;

	public DialogGame dialogGame;

	/// <summary>
	/// Aims the pitch: the thumb's offset over its radius spans the target grid.
	/// </summary>
	public Joystick joystick;

	public Transform popupsRoot;

	public GameObject dialogBatterInfo;

	public GameObject dialogPitcherInfo;

	public GameObject dialogChange;

	public GameObject dialogEndOfInning;

	public GameObject dialogEndOfGame;

	public GameObject dialogGoExtraBase;

	public GameObject dialogPause;

	public GameObject dialogMidText;

	public GameObject dialogPurchase;

	/// <summary>
	/// Seconds the mid text stays up after its bring-in.
	/// </summary>
	public float midTextTime = 1.0f;

	/// <summary>
	/// Seconds from the meter's start to the perfect stop, for a pitch whose time percent
	/// (PitchTypeDataList.GetTimePct) is 1. A stop meterWindow seconds early or late is an offset
	/// of -1 or 1, and the meter throws by itself at 1.
	/// </summary>
	public float meterTime = 1.5f;

	public float meterWindow = 0.5f;

	/// <summary>
	/// Game time the meter started; -1 while it is not running.
	/// </summary>
	private float meterStart = -1;

	private float meterPerfect;

	/// <summary>
	/// Debounces taps as ShellManager.ProposeClick does: a click passes if none was accepted yet,
	/// if MinumumClickDelay of real time has passed since the last accepted one, or if it hits the
	/// same non-null collider as last time.
	/// </summary>
	public bool ProposeClick(Collider collider)
	{
		bool accepted = false;
		float time = Time.realtimeSinceStartup;
		if (lastClickTime == -1 || lastClickTime + MinumumClickDelay <= time || collider == lastClickCollider && collider != null)
		{
			accepted = true;
			lastClickTime = time;
			lastClickCollider = collider;
		}
		else
		{
			UnityEngine.Debug.Log("This click was too fast, skipping...");
		}
		return accepted;
	}

	/// <summary>
	/// A new copy of the dialog prefab under popupsRoot, in front of the open ones, shown. The
	/// caller's Setup comes after Show, since the bring-in activates the whole panel and Setup hides
	/// the buttons that are not offered.
	/// </summary>
	private T Open<T>(GameObject prefab) where T : UIDialog
	{
		GameObject go = (GameObject)Instantiate(prefab);
		go.transform.parent = popupsRoot;
		T dialog = go.GetComponent<T>();
		dialog.Show();
		return dialog;
	}

	public void ShowBatterInfo(PlayerData pitcher, PlayerData batter, TeamData team, bool isBunt, Action bunt, bool isSteal, Action steal, bool isChange, Action change, Action hit)
	{
		DialogBatterInfo dialog = Open<DialogBatterInfo>(dialogBatterInfo);
		dialog.Setup(pitcher, batter, team, isBunt, bunt, isSteal, steal, isChange, change, hit);
	}

	public void ShowPitcherInfo(PlayerData pitcher, PlayerData batter, TeamData team, bool isPickOff, Action pickOff, bool isChange, Action change, bool isDrink, Action drink, Action throwBall)
	{
		DialogPitcherInfo dialog = Open<DialogPitcherInfo>(dialogPitcherInfo);
		dialog.Setup(pitcher, batter, team, isPickOff, pickOff, isChange, change, isDrink, drink, throwBall);
	}

	/// <summary>
	/// isPitcher chooses a pitcher change over a pinch hitter; choice1 and choice2 are the two
	/// candidates.
	/// </summary>
	public void ShowChange(bool isPitcher, PlayerData current, PlayerData choice1, PlayerData choice2, Action action1, Action action2, Action back)
	{
		DialogChange dialog = Open<DialogChange>(dialogChange);
		dialog.Setup(isPitcher, current, choice1, choice2, action1, action2, back);
	}

	public void ShowEndOfInning(string title, string vName, string hName, string vScore, string hScore, int vArtId, int hArtId, bool autoMode, Action auto, Action play)
	{
		DialogEndOfInning dialog = Open<DialogEndOfInning>(dialogEndOfInning);
		dialog.Setup(title, vName, hName, vScore, hScore, vArtId, hArtId, autoMode, auto, play);
	}

	public void ShowEndOfGame(string title, string hName, string hScore, string hHits, string hErrors, string vName, string vScore, string vHits, string vErrors, Action close)
	{
		DialogEndOfGame dialog = Open<DialogEndOfGame>(dialogEndOfGame);
		dialog.Setup(title, hName, hScore, hHits, hErrors, vName, vScore, vHits, vErrors, close);
	}

	public void ShowGoExtraBase(Action go, Action stay, string title, int nextBase, string name, int speed)
	{
		DialogGoExtraBase dialog = Open<DialogGoExtraBase>(dialogGoExtraBase);
		dialog.Setup(go, stay, title, nextBase, name, speed);
	}

	/// <summary>
	/// The game stands still while the pause dialog is up: resume gives back the time scale it
	/// had, and home leaves at normal speed.
	/// </summary>
	public void ShowPause(Action setting, Action home, Action resume)
	{
		float timeScale = Time.timeScale;
		DialogPause dialog = Open<DialogPause>(dialogPause);
		dialog.Setup(setting, () => { Time.timeScale = 1; home(); }, () => { Time.timeScale = timeScale; resume(); });
		Time.timeScale = 0;
	}

	/// <summary>
	/// "Great!", "Too Early!", or any other text for late. The text takes no back key; it closes
	/// itself midTextTime after its bring-in.
	/// </summary>
	public void ShowDialogMidText(string str)
	{
		GameObject go = (GameObject)Instantiate(dialogMidText);
		go.transform.parent = popupsRoot;
		DialogMidText dialog = go.GetComponent<DialogMidText>();
		dialog.controller.BringIn();
		dialog.Setup(str, controller => StartCoroutine(closeMidText(dialog)));
	}

	private IEnumerator closeMidText(DialogMidText dialog)
	{
		float end = Time.time + midTextTime;
		while (Time.time < end)
		{
			yield return null;
		}
		dialog.Close();
	}

	/// <summary>
	/// The gem packs, for the energy drink.
	/// </summary>
	public void ShowDialogPurchase()
	{
		DialogPurchase dialog = Open<DialogPurchase>(dialogPurchase);
		dialog.Setup(ECurrencyType.Gem);
	}

	/// <summary>
	/// Runner display: which bases are taken, the speed of each runner and of the batter.
	/// </summary>
	public void ShowBaseRun(bool man1, bool man2, bool man3, int speed1, int speed2, int speed3, int batterSpeed)
	{
		dialogGame.containerBase.SetActiveRecursively(true);
		ShowRunner(dialogGame.spriteFirst, man1, "1ST", speed1);
		ShowRunner(dialogGame.spriteSecond, man2, "2ND", speed2);
		ShowRunner(dialogGame.spriteThird, man3, "3RD", speed3);
		ShowRunner(dialogGame.spriteBatter, true, "BATTER", batterSpeed);
	}

	private static void ShowRunner(GameObject marker, bool taken, string name, int speed)
	{
		marker.SetActiveRecursively(taken);
		marker.GetComponent<UILabel>().text = name + " SPEED " + speed;
	}

	public void HideBaseRun()
	{
		dialogGame.containerBase.SetActiveRecursively(false);
	}

	/// <summary>
	/// The user's pitch controls: a button for each of the pitcher's pitch types (PitchAction), the
	/// target (the joystick, or AimAction), then the meter (ThrowAction twice). The first pitch
	/// type and the middle of the zone are chosen at the start.
	/// </summary>
	public void ShowChoicePitch()
	{
		EPitchType[] types = FieldingManager.instance.Pitcher.Data.PitchTypes;
		dialogGame.pitchAll.SetActiveRecursively(true);
		for (int i = 0; i < dialogGame.buttonPitch.Length; i++)
		{
			dialogGame.buttonPitch[i].SetActiveRecursively(i < types.Length);
			if (i < types.Length)
			{
				dialogGame.buttonPitch[i].GetComponent<UILabel>().text = TrajectoryManager.pitchData[(int)types[i]].name;
			}
		}
		dialogGame.labelInfo.text = "CHOOSE PITCH AND TARGET, TAP TO START THE METER";
		meterStart = -1;
		FieldingManager.instance.Pitcher.fHorizontalTarget = 2;
		FieldingManager.instance.Pitcher.fVerticalTarget = 2;
		PitchAction(0);
		Joystick.onJoystickMove += OnJoystickMove;
	}

	/// <summary>
	/// A pitch button: index into the pitcher's PitchTypes. The pitch buttons, the zone and the
	/// throw button answer only while the pitch controls are up.
	/// </summary>
	public void PitchAction(int index)
	{
		if (!dialogGame.pitchAll.active)
		{
			return;
		}
		Pitcher pitcher = FieldingManager.instance.Pitcher;
		pitcher.currentPitch = pitcher.Data.PitchTypes[index];
		pitcher.iPitch = (int)pitcher.currentPitch;
		ShowPitch();
	}

	/// <summary>
	/// A tap on the zone: "horizontal vertical" on the 0..4 grid, e.g. "2 2" for the middle.
	/// </summary>
	public void AimAction(string target)
	{
		if (!dialogGame.pitchAll.active)
		{
			return;
		}
		string[] words = target.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
		Aim(float.Parse(words[0], CultureInfo.InvariantCulture), float.Parse(words[1], CultureInfo.InvariantCulture));
	}

	/// <summary>
	/// The stick's offset from its centre moves the target from the middle (2, 2) up to the grid's
	/// edges; letting go keeps the target.
	/// </summary>
	private void OnJoystickMove(Vector3 offset)
	{
		Aim(2 + 2 * offset.x / joystick.radius, 2 + 2 * offset.y / joystick.radius);
	}

	private void Aim(float horizontal, float vertical)
	{
		FieldingManager.instance.Pitcher.fHorizontalTarget = Mathf.Clamp(horizontal, 0, 4);
		FieldingManager.instance.Pitcher.fVerticalTarget = Mathf.Clamp(vertical, 0, 4);
		ShowPitch();
	}

	/// <summary>
	/// The chosen pitch and target, with the marker on the zone.
	/// </summary>
	private void ShowPitch()
	{
		Pitcher pitcher = FieldingManager.instance.Pitcher;
		dialogGame.labelPitch.text = TrajectoryManager.pitchData[pitcher.iPitch].name + " AT " + pitcher.fHorizontalTarget.ToString("0.#", CultureInfo.InvariantCulture) + " " + pitcher.fVerticalTarget.ToString("0.#", CultureInfo.InvariantCulture);
		dialogGame.moveInThrow.transform.localPosition = new Vector3((pitcher.fHorizontalTarget - 2) * 20, (pitcher.fVerticalTarget - 2) * 20, 0);
	}

	/// <summary>
	/// The throw button: the first tap starts the meter, the second stops it and throws. The
	/// meter reads 100% at the perfect stop.
	/// </summary>
	public void ThrowAction()
	{
		if (!dialogGame.pitchAll.active)
		{
			return;
		}
		if (meterStart < 0)
		{
			meterStart = Time.time;
			meterPerfect = meterTime * AppManager.instance.StorageManager.PitchTypeDataList.GetTimePct(FieldingManager.instance.Pitcher.iPitch);
			dialogGame.pitchController.BringIn();
		}
		else
		{
			Throw(Mathf.Clamp((Time.time - meterStart - meterPerfect) / meterWindow, -1, 1));
		}
	}

	void Update()
	{
		if (meterStart >= 0)
		{
			float time = Time.time - meterStart;
			if (time >= meterPerfect + meterWindow)
			{
				Throw(1);
			}
			else
			{
				dialogGame.labelInfo.text = "METER " + Mathf.FloorToInt(time * 100 / meterPerfect + 0.5f) + "%";
			}
		}
	}

	/// <summary>
	/// offset: 0 for a perfect stop, up to -1 early or 1 late.
	/// </summary>
	private void Throw(float offset)
	{
		meterStart = -1;
		Joystick.onJoystickMove -= OnJoystickMove;
		if (Mathf.Abs(offset) < 0.2f)
		{
			dialogGame.pitchController.GoodDismiss();
		}
		else
		{
			dialogGame.pitchController.BadDismiss();
		}
		dialogGame.pitchAll.SetActiveRecursively(false);
		BaseballSim.instance.fThrowOffset = offset;
		GameplayManager.Instance.StartThrowPitchInThrow();
	}
}
