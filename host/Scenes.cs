using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds each scene in code, as the Unity scenes and prefabs would: the game's components on
/// GameObjects, their inspector references filled. Plain widget fields are filled by Fill.
/// </summary>
public static partial class Scenes
{
	public static void Build(string name)
	{
		switch (name)
		{
			case "loading":
				Loading();
				break;
			case "menu":
				Menu();
				break;
			case "main":
				Match();
				break;
			case "challenge":
				Challenge();
				break;
			default:
				throw new ArgumentException("no scene " + name);
		}
	}

	/// <summary>
	/// The first scene: the app controller and the platform bridge, which live on across scenes,
	/// and the script that loads the next scene.
	/// </summary>
	static void Loading()
	{
		new GameObject("AppManager").AddComponent<AppManager>();
		new GameObject("Platform").AddComponent<Platform>();
		new GameObject("Loading").AddComponent<Loading>();
	}

	/// <summary>
	/// The match: the field and its players (MatchField), the in-match interface (MatchUI), and
	/// the objects that run the match.
	/// </summary>
	static void Match()
	{
		Audio();
		TargetBox targetBox = MatchField();
		MatchUI();
		GameObject match = new GameObject("GameplayManager");
		GameplayManager gameplay = match.AddComponent<GameplayManager>();
		gameplay.tapPlay = new GameObject("tapPlay");
		gameplay.tapPlay.AddComponent<UILabel>().text = "Tap to play";
		match.AddComponent<BaseballSim>().targetBox = targetBox;
		match.AddComponent<GameControl>();
	}

	static void Menu()
	{
		Audio();
		Transform root = new GameObject("UI Root").transform;
		TutorialsManager tutorials = Add<TutorialsManager>(root, "TutorialsManager");
		Fill(tutorials, tutorials.transform);
		foreach (GameObject hint in new GameObject[] { tutorials.bg, tutorials.handMenu, tutorials.handDraft, tutorials.handStats, tutorials.handDraftSpin })
		{
			hint.SetActiveRecursively(false);
		}
		foreach (GameObject hint in tutorials.handKick)
		{
			hint.SetActiveRecursively(false);
		}
		foreach (GameObject hint in tutorials.firstSeason)
		{
			hint.SetActiveRecursively(false);
		}

		ShellManager shell = Add<ShellManager>(root, "ShellManager");
		shell.popupsRoot = Child(root, "Popups").transform;
		shell.topMenu = Menu<TopMenu>(root, "topMenu", false);
		shell.sideMenu = Menu<ShellMenu>(root, "sideMenu", true);
		shell.slidingController = shell.sideMenu.mainController;
		shell.sideMenu.mainController = null;
		shell.mainMenu = Menu<MainMenu>(root, "mainMenu", true);
		shell.levelUpMenu = Menu<LevelUpMenu>(root, "levelUpMenu", true);
		shell.rewardMenu = Menu<RewardMenu>(root, "rewardMenu", true);
		((RewardMenu)shell.rewardMenu).bat.AddComponent<UITexture>();
		shell.resultMenu = shell.rewardMenu;
		shell.newSeasonMenu = Menu<NewSeasonMenu>(root, "newSeasonMenu", true);
		shell.kickMenu = Menu<KickMenu>(root, "kickMenu", true);
		shell.readyMenu = Menu<ReadyMenu>(root, "readyMenu", true);
		shell.cupMenu = Menu<CupMenu>(root, "cupMenu", true);
		shell.seasonMenu = Menu<SeasonMenu>(root, "seasonMenu", true);
		shell.teamBatterMenu = Menu<TeamBattersMenu>(root, "teamBatterMenu", true);
		shell.teamPitcherMenu = Menu<TeamPitchersMenu>(root, "teamPitcherMenu", true);
		shell.teamUpgradeMenu = Menu<ShellMenu>(root, "teamUpgradeMenu", true);
		shell.teamUniformMenu = Menu<UniformMenu>(root, "teamUniformMenu", true);
		shell.storeFreeAgentsMenu = Menu<StoreFreeAgentsMenu>(root, "storeFreeAgentsMenu", true);
		shell.storeDraftMenu = Menu<StoreDraftMenu>(root, "storeDraftMenu", true);
		shell.storeBoostsMenu = Menu<StoreBoostsMenu>(root, "storeBoostsMenu", true);
		shell.storeUpgradeMenu = Menu<ShellMenu>(root, "storeUpgradeMenu", true);
		shell.storeUniformMenu = Menu<UniformMenu>(root, "storeUniformMenu", true);
		shell.statsAchievement = Menu<ShellMenu>(root, "statsAchievement", true);
		shell.statsTeams = Menu<StatsTeamsMenu>(root, "statsTeams", true);
		shell.statsBatters = Menu<ShellMenu>(root, "statsBatters", true);
		shell.statsPitchers = Menu<ShellMenu>(root, "statsPitchers", true);
		// The scene's order: the nine screens skipped on low quality stand at 4, 8 to 11 and 14 to 17.
		shell.allMenu = new ShellMenu[] {
			shell.mainMenu, shell.kickMenu, shell.seasonMenu, shell.cupMenu, shell.storeFreeAgentsMenu,
			shell.storeDraftMenu, shell.storeBoostsMenu, shell.readyMenu, shell.teamBatterMenu,
			shell.teamPitcherMenu, shell.teamUpgradeMenu, shell.teamUniformMenu, shell.storeUpgradeMenu,
			shell.storeUniformMenu, shell.statsAchievement, shell.statsTeams, shell.statsBatters,
			shell.statsPitchers, shell.newSeasonMenu, shell.rewardMenu, shell.levelUpMenu };

		shell.dialogRate = Dialog<DialogRequest>("dialogRate");
		shell.dialogDailyBonus = Dialog<DialogDailyBonus>("dialogDailyBonus");
		shell.dialogExitGame = Dialog<DialogExitGame>("dialogExitGame");
		shell.dialogMonthSale = Dialog<DialogMonthSale>("dialogMonthSale");
		shell.dialogWeekSale = Dialog<DialogWeekSale>("dialogWeekSale");
		shell.dialogDailyTask = Dialog<DialogDailyTask>("dialogDailyTask");
		shell.dialogRequest = Dialog<DialogRequest>("dialogRequest");
		shell.dialogRules = Dialog<DialogRules>("dialogRules");
		shell.dialogFieldLevel = Dialog<DialogFieldLevel>("dialogFieldLevel");
		shell.dialogNewSeason = Dialog<DialogNewSeason>("dialogNewSeason");
		shell.dialogSetting = Dialog<DialogSetting>("dialogSetting");
		shell.dialogField = Dialog<DialogField>("dialogField");
		// The collect panel holds the stadium's level, gems and pictures, which hide with it; the
		// level-up price sits in the level-up panel, the amount to collect beside the collect button.
		DialogField field = shell.dialogField.GetComponent<DialogField>();
		foreach (Component part in new Component[] { field.labelLevel, field.labelCollect,
			field.todayLabel.transform, field.levelUpObj.transform, field.collectedObj.transform, field.buttonCollectObj.transform,
			field.field1.transform, field.field2.transform })
		{
			part.transform.parent = field.collectObj.transform;
		}
		field.labelLevelUp.transform.parent = field.levelUpObj.transform;
		field.labelCollectNum.transform.parent = field.buttonCollectObj.transform;
		shell.dialogGetLevelUp = Dialog<DialogGetLevelUp>("dialogGetLevelUp");
		shell.dialogSwapPlayer = Dialog<DialogSwapPlayer>("dialogSwapPlayer");
		shell.dialogGetPlayer = Dialog<DialogGetPlayer>("dialogGetPlayer");
		shell.dialogPlayerInfo = Dialog<DialogPlayerInfo>("dialogPlayerInfo");
		shell.dialogPurchase = Dialog<DialogPurchase>("dialogPurchase");
		shell.dialogDraftSpin = Dialog<DialogDraftSpin>("dialogDraftSpin");
		shell.dialogTeamManager = Dialog<DialogTeamManager>("dialogTeamManager");
		shell.dialogSeasonRank = Dialog<DialogSeasonRank>("dialogSeasonRank");
		shell.dialogEndOfGame = Dialog<DialogEndOfGame>("dialogEndOfGame");
		shell.dialogAutoLoading = Dialog<DialogAutoLoading>("dialogAutoLoading");
		shell.dialogVideoReward = Dialog<DialogVideoReward>("dialogVideoReward");
		shell.dialogLose = Dialog<DialogLose>("dialogLose");
		shell.notEnoughtLog = Prefab(null, "Not enough money!");
		shell.notDialog = Prefab(null, "Not available yet!");
	}

	/// <summary>
	/// One audio source for each sound.
	/// </summary>
	static void Audio()
	{
		AudioManager audio = new GameObject("AudioManager").AddComponent<AudioManager>();
		audio.soundIds = (SoundIds[])Enum.GetValues(typeof(SoundIds));
		audio.audioSources = new AudioSource[audio.soundIds.Length];
		for (int i = 0; i < audio.soundIds.Length; i++)
		{
			audio.audioSources[i] = Add<AudioSource>(audio.transform, audio.soundIds[i].ToString());
		}
	}

	/// <summary>
	/// A screen: its panel fades in and out through its controller, which hides the screen when
	/// dismissed.
	/// </summary>
	static T Menu<T>(Transform root, string name, bool animated) where T : ShellMenu
	{
		GameObject go = Child(root, name);
		ControlStateController controller = animated ? Panel(go) : null;
		T menu = go.AddComponent<T>();
		menu.mainController = controller;
		if (typeof(T) == typeof(ShellMenu))
		{
			go.AddComponent<UILabel>().text = name;
		}
		Fill(menu, go.transform);
		return menu;
	}

	/// <summary>
	/// A dialog prefab: the dialog on the root, its title and widgets on a child panel that its
	/// controller brings in.
	/// </summary>
	static GameObject Dialog<T>(string name) where T : UIDialog
	{
		GameObject go = Engine.NewPrefab(name);
		GameObject panel = Child(go.transform, "panel");
		T dialog = go.AddComponent<T>();
		dialog.controller = Panel(panel);
		// A dialog is shown once and destroyed on close: its bring-in leaves alone what Setup hid.
		dialog.controller.modifyActiveStateOfTweeners = false;
		Add<UILabel>(panel.transform, "title").text = name;
		Fill(dialog, panel.transform);
		return go;
	}

	/// <summary>
	/// A panel with a fade-in tween (group 2) and a fade-out tween (group 1) and the controller
	/// that plays them; the tweens come first, so the controller finds them in its Awake.
	/// </summary>
	static ControlStateController Panel(GameObject go)
	{
		go.AddComponent<UIPanel>();
		Tween(go, 2, 0f, 1f);
		Tween(go, 1, 1f, 0f);
		ControlStateController controller = go.AddComponent<ControlStateController>();
		controller.modifyActiveStateOfTweeners = true;
		return controller;
	}

	static void Tween(GameObject go, int group, float from, float to)
	{
		TweenAlpha tween = go.AddComponent<TweenAlpha>();
		tween.tweenGroup = group;
		tween.from = from;
		tween.to = to;
		tween.duration = 0.25f;
		tween.enabled = false;
	}

	static GameObject Child(Transform parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go;
	}

	static T Add<T>(Transform parent, string name) where T : Component
	{
		return Child(parent, name).AddComponent<T>();
	}

	/// <summary>
	/// A prefab holding a component (a list row), or, when type is null, a note with a caption.
	/// </summary>
	static GameObject Prefab(Type type, string caption)
	{
		GameObject go = Engine.NewPrefab(type == null ? caption : type.Name);
		if (type == null)
		{
			go.AddComponent<UILabel>().text = caption;
			return go;
		}
		MonoBehaviour item = (MonoBehaviour)go.AddComponent(type);
		Fill(item, go.transform);
		return go;
	}

	/// <summary>Row prefabs by field name.</summary>
	static readonly Dictionary<string, Type> prefabs = new Dictionary<string, Type> {
		{ "titlePrefab", typeof(TeamRosterSectionTitleItem) }, { "titilePrefab", typeof(TeamRosterSectionTitleItem) },
		{ "rosterPrefab", typeof(TeamRosterItem) }, { "boostsPrefab", typeof(StoreBoostsItem) },
		{ "draftPrefab", typeof(DraftItem) }, { "tradePrefab", typeof(TradeItem) }, { "playerPrefab", typeof(FreePlayerItem) },
		{ "taskItem", typeof(TaskItem) }, { "swapPrefab", typeof(SwapPlayerItem) },
		{ "fieldItem", typeof(FieldItem) } };

	/// <summary>Widget array lengths by Type.field or field, where the code needs a count (ten stars
	/// for ratings of 1 to 10); others get DefaultLength.</summary>
	static readonly Dictionary<string, int> lengths = new Dictionary<string, int> {
		{ "CupMenu.difficultY", 8 }, { "RewardItem.obj", 9 }, { "SeasonMenu.levelTask", 3 }, { "DialogLevelUp.yellow", 3 },
		{ "DialogLevelUp.labelTask", 3 }, { "TutorialsManager.handKick", 4 }, { "TutorialsManager.firstSeason", 2 },
		{ "DraftItem.obj", 4 }, { "DialogMonthSale.objYellow", 4 }, { "DialogMonthSale.objBlack", 4 },
		{ "RewardMenu.rewardArry", 3 }, { "DialogLose.obj", 4 }, { "DialogPurchase.labelNum", 6 }, { "DialogPurchase.labelPrice", 6 },
		{ "DialogSeasonRank.teamName", 18 }, { "DialogSeasonRank.teamWin", 18 }, { "DialogSeasonRank.teamGb", 18 },
		{ "DialogTeamManager.labelTask", 3 }, { "DialogTeamManager.done", 3 }, { "DialogPlayerInfo.labels", 3 },
		{ "DialogPlayerInfo.nums", 3 }, { "stars", 10 },
		{ "StatsTeamsMenu.labelRecord", 4 }, { "UniformMenu.labelItem", GlobeData.ClothNum }, { "DialogDailyBonus.days", 7 },
		{ "StoreBoostsMenu.boost", 0 } };
	const int DefaultLength = 5;

	/// <summary>
	/// Fills every unset public field that is a plain widget, a GameObject, a Transform, a list
	/// row (a game component named ...Item), a UIVTable or an array of those, with new objects
	/// under parent, named after the field. A GameObject field gets a caption label with its name;
	/// a row prefab field gets its prefab, and a button sprite its UIButton.
	/// </summary>
	public static void Fill(MonoBehaviour component, Transform parent)
	{
		foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (field.GetValue(component) as UnityEngine.Object != null)
			{
				continue;
			}
			Type type = field.FieldType;
			if (type.IsArray && Fillable(type.GetElementType()))
			{
				int length;
				if (!lengths.TryGetValue(field.DeclaringType.Name + "." + field.Name, out length) && !lengths.TryGetValue(field.Name, out length))
				{
					length = DefaultLength;
				}
				Array elements = Array.CreateInstance(type.GetElementType(), length);
				for (int i = 0; i < length; i++)
				{
					elements.SetValue(Make(type.GetElementType(), parent, field.Name + i, null), i);
				}
				field.SetValue(component, elements);
			}
			else if (type == typeof(GameObject) && prefabs.ContainsKey(field.Name))
			{
				field.SetValue(component, Prefab(prefabs[field.Name], null));
			}
			else if (Fillable(type))
			{
				field.SetValue(component, Make(type, parent, field.Name, type == typeof(GameObject) ? field.Name : null));
			}
		}
	}

	static bool Fillable(Type type)
	{
		return type == typeof(GameObject) || type == typeof(Transform) || typeof(UIWidget).IsAssignableFrom(type)
			|| type == typeof(UIButton) || type == typeof(UIPanel) || type == typeof(UIVTable)
			|| (typeof(MonoBehaviour).IsAssignableFrom(type) && type.Name.EndsWith("Item"));
	}

	static object Make(Type type, Transform parent, string name, string caption)
	{
		GameObject go = Child(parent, name);
		if (caption != null)
		{
			go.AddComponent<UILabel>().text = caption;
		}
		if (type == typeof(GameObject))
		{
			return go;
		}
		if (type == typeof(Transform))
		{
			return go.transform;
		}
		Component component = go.AddComponent(type);
		if (type == typeof(UISprite) && name.StartsWith("button"))
		{
			go.AddComponent<UIButton>();
		}
		if (component is MonoBehaviour && !(component is UIWidget))
		{
			Fill((MonoBehaviour)component, go.transform);
		}
		return component;
	}
}
