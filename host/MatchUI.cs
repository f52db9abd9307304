using System;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The in-match interface of the "main" scene: the scoreboard, DialogGame (the strike-zone box,
	/// the tutorial hints, the runners' panel and the pitch controls, all hidden at the start), the
	/// pitch meter, and UIPlaying with its dialog prefabs.
	/// </summary>
	static void MatchUI()
	{
		Transform root = new GameObject("UI Root").transform;
		ScoreBoard board = Add<ScoreBoard>(root, "ScoreBoard");
		Fill(board, board.transform);

		DialogGame game = Add<DialogGame>(root, "DialogGame");
		foreach (FieldInfo field in typeof(DialogGame).GetFields())
		{
			if (field.Name.StartsWith("tutorials") || field.Name == "spriteBoxInHit")
			{
				field.SetValue(game, Caption(game.transform, field.Name));
			}
		}
		game.labelSpeed = Add<UILabel>(game.transform, "labelSpeed");
		game.containerBase = Child(game.transform, "containerBase");
		game.spriteFirst = Caption(game.containerBase.transform, "spriteFirst");
		game.spriteSecond = Caption(game.containerBase.transform, "spriteSecond");
		game.spriteThird = Caption(game.containerBase.transform, "spriteThird");
		game.spriteBatter = Caption(game.containerBase.transform, "spriteBatter");
		game.containerBase.SetActiveRecursively(false);

		// Hidden before the joystick goes in, so its Awake waits for the widgets Fill gives it.
		game.pitchAll = Child(game.transform, "pitchAll");
		game.pitchAll.SetActiveRecursively(false);
		game.buttonPitch = new GameObject[5];
		for (int i = 0; i < game.buttonPitch.Length; i++)
		{
			game.buttonPitch[i] = Caption(game.pitchAll.transform, "buttonPitch" + i);
		}
		game.labelPitch = Add<UILabel>(game.pitchAll.transform, "labelPitch");
		game.labelInfo = Add<UILabel>(game.pitchAll.transform, "labelInfo");
		game.moveInThrow = Child(game.pitchAll.transform, "moveInThrow");
		// The stick's widget is its own object: a press moves it under the finger.
		Joystick joystick = Add<Joystick>(game.pitchAll.transform, "joystick");
		joystick.widget = joystick.gameObject.AddComponent<UIWidget>();
		Fill(joystick, joystick.transform);

		// The meter: its bar fills (group 1) over UIPlaying.meterTime, then fades out (2 good, 3 bad).
		UIPlaying ui = Add<UIPlaying>(root, "UIPlaying");
		GameObject meter = Child(game.transform, "pitchController");
		game.pitchThrowY = Child(meter.transform, "pitchThrowY");
		game.pitchThrowY.AddComponent<UISprite>();
		Tween(game.pitchThrowY, 1, 0f, 1f);
		Tween(game.pitchThrowY, 2, 1f, 0f);
		Tween(game.pitchThrowY, 3, 1f, 0f);
		game.pitchThrowY.GetComponent<TweenAlpha>().duration = ui.meterTime;
		game.pitchController = meter.AddComponent<PitchController>();

		ui.dialogGame = game;
		ui.joystick = joystick;
		ui.popupsRoot = Child(root, "Popups").transform;
		ui.dialogBatterInfo = Dialog<DialogBatterInfo>("dialogBatterInfo");
		ui.dialogPitcherInfo = Dialog<DialogPitcherInfo>("dialogPitcherInfo");
		// The drink's price and owned count are inside its button.
		DialogPitcherInfo pitcherInfo = ui.dialogPitcherInfo.GetComponent<DialogPitcherInfo>();
		pitcherInfo.eneryGem.transform.parent = pitcherInfo.ButtonEnery.transform;
		pitcherInfo.eneryOwn.transform.parent = pitcherInfo.ButtonEnery.transform;
		ui.dialogChange = Dialog<DialogChange>("dialogChange");
		ui.dialogEndOfInning = Dialog<DialogEndOfInning>("dialogEndOfInning");
		ui.dialogEndOfGame = Dialog<DialogEndOfGame>("dialogEndOfGame");
		ui.dialogGoExtraBase = Dialog<DialogGoExtraBase>("dialogGoExtraBase");
		ui.dialogPause = Dialog<DialogPause>("dialogPause");
		ui.dialogMidText = Dialog<DialogMidText>("dialogMidText");
		DialogMidText midText = ui.dialogMidText.GetComponent<DialogMidText>();
		midText.great.GetComponent<UILabel>().text = "Great!";
		midText.early.GetComponent<UILabel>().text = "Too Early!";
		midText.late.GetComponent<UILabel>().text = "Too Late!";
		ui.dialogPurchase = Dialog<DialogPurchase>("dialogPurchase");
	}

	/// <summary>
	/// A hidden object with a label of its name.
	/// </summary>
	static GameObject Caption(Transform parent, string name)
	{
		GameObject go = Child(parent, name);
		go.AddComponent<UILabel>().text = name;
		go.SetActiveRecursively(false);
		return go;
	}
}
