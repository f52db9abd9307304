/*
 * Drives the menu scene. It picks the first screen to show from the saved match and level state,
 * switches between ShellMenu screens and their headers, opens and closes the sliding side menu,
 * and spawns popup dialogs from prefabs under popupsRoot. Button handlers go through ProposeClick,
 * which throttles rapid taps, and then through SetActiveMenu, which exits the old screen, enters
 * the new one and keeps the feature view in step with whether a store or upgrade screen is
 * showing. Every transition reads and updates the shared state in activeMenu, activeHeader,
 * activeSubHeader and SecondaryMenuOn. Awake claims the singleton, then Start prepares all menus
 * before the first screen is brought in.
 */
using UnityEngine;

public class ShellManager : MonoBehaviour
{
	/// <summary>
	/// Scene-wide instance set in Awake; other code, including FreeCoins here, reaches the manager
	/// through it.
	/// </summary>
	public static ShellManager instance;
	
	/// <summary>
	/// Minimum gap in seconds between accepted clicks, compared against Time.realtimeSinceStartup
	/// in ProposeClick.
	/// </summary>
	public float MinumumClickDelay = 1.0f;
	/// <summary>
	/// -1 marks that no click has been accepted yet, so the first click always passes.
	/// </summary>
	private float lastClickTime = -1;
	/// <summary>
	/// Collider of the last accepted click; a repeat click on the same non-null collider skips the
	/// delay check.
	/// </summary>
	private Collider lastClickCollider = null;
	
	/// <summary>
	/// Set by the ready-screen handlers and read later by BackPressed and ShowEndOfGame to pick the
	/// screen to return to.
	/// </summary>
	public EMatchType gameMatchType;
	
	/// <summary>
	/// Parent transform that InitPopupObj attaches every spawned popup to.
	/// </summary>
	public Transform popupsRoot;
	
	/// <summary>
	/// Screens prepared in MenuInit. On low quality some indices are skipped, so the order of this
	/// array matters.
	/// </summary>
	public ShellMenu[] allMenu;
	
	/// <summary>
	/// Prefabs cloned by the Show methods; each call instantiates a new object, so opening a dialog
	/// twice gives two instances.
	/// </summary>
	public GameObject				dialogRate;
	public GameObject				dialogDailyBonus;
	public GameObject				dialogExitGame;
	public GameObject				dialogMonthSale;
	public GameObject				dialogWeekSale;
	public GameObject				dialogDailyTask;
	public GameObject				dialogRequest;
	public GameObject				dialogRules;
	public GameObject				dialogFieldLevel;
	public GameObject				dialogNewSeason;
	public GameObject				dialogSetting;
	public GameObject				dialogField;
	public GameObject				dialogGetLevelUp;
	public GameObject				dialogSwapPlayer;
	public GameObject				dialogGetPlayer;
	public GameObject				dialogPlayerInfo;
	public GameObject				dialogPurchase;
	public GameObject				dialogDraftSpin;
	public GameObject				dialogTeamManager;
	public GameObject				dialogSeasonRank;
	public GameObject				dialogEndOfGame;
	public GameObject				dialogAutoLoading;
	public GameObject				dialogVideoReward;
	public GameObject				dialogLose;
	/// <summary>
	/// Set to true by StoreBatPressed before it opens storeUniformMenu; no other method here
	/// changes it.
	/// </summary>
	public bool isBat;
	public SeasonType seasonType;
	public ShellMenu				levelUpMenu;
	public ShellMenu				rewardMenu;
	public ShellMenu				newSeasonMenu;
	public ShellMenu				resultMenu;
	public ShellMenu				topMenu;
	public ShellMenu				sideMenu;
	public ShellMenu				kickMenu;
	public ShellMenu				mainMenu;
	public ShellMenu				readyMenu;
	public ShellMenu				cupMenu;
	public ShellMenu				seasonMenu;
	public ShellMenu				teamBatterMenu;
	public ShellMenu				teamPitcherMenu;
	public ShellMenu				teamUpgradeMenu;
	public ShellMenu				teamUniformMenu;
	public ShellMenu				storeFreeAgentsMenu;
	public ShellMenu				storeDraftMenu;
	public ShellMenu				storeBoostsMenu;
	public ShellMenu				storeUpgradeMenu;
	public ShellMenu				storeUniformMenu;
	public ShellMenu				statsAchievement;
	public ShellMenu				statsTeams;
	public ShellMenu				statsBatters;
	public ShellMenu				statsPitchers;	
	
	/// <summary>
	/// Screen currently shown; only InitActiveMenu at startup and SetActiveMenu afterwards assign
	/// it.
	/// </summary>
	public ShellMenu        activeMenu;
	/// <summary>
	/// Header and sub-header currently shown; SetActiveMenu swaps them only when the new screen
	/// uses a different one.
	/// </summary>
	public ShellHeader      activeHeader;
	public ShellHeader      activeSubHeader;
	
	/// <summary>
	/// Mirrors whether slidingController is brought in; each place here that moves
	/// slidingController also sets this flag.
	/// </summary>
	public bool             SecondaryMenuOn;
	public ControlStateController slidingController;
	
	/// <summary>
	/// Popup prefabs cloned by ShowNotEnoughLog and ShowNotDialogLog with no dialog setup call.
	/// </summary>
	public GameObject notEnoughtLog;
	public GameObject notDialog;
	
	/// <summary>
	/// The first ShellManager to wake becomes the instance; any later one destroys its whole
	/// GameObject at once, so the instance is not replaced.
	/// </summary>
	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
		else
		{
			DestroyImmediate(this.gameObject);
		}
	}
	
	/// <summary>
	/// Refreshes daily tasks and saves only when UpdateDailyTask returns true, then builds the
	/// menus. When GlobeData.isFirst is set, the feature view is left to Update instead of shown
	/// here.
	/// </summary>
	void Start()
	{
		if (AppManager.instance.StoreManager.myTeamData.levelDataAndDailyTask.UpdateDailyTask())
		{
			AppManager.instance.StoreManager.Save();
		}
		Init();
		if (GlobeData.isFirst == false)
		{
			ShowFeatureView();
		}
		// Clears the game-session fields on AppManager once the menu scene is running.
		AppManager.instance.isTutorials = false;
		AppManager.instance.ActiveGame = null;
	}
	
	public bool nextHide = false;

	/// <summary>
	/// Runs the first-launch handoff once. When isFirst is set and Platform.GetTimeLeft() is zero
	/// or less, isFirst is cleared so later frames skip this block, the fake loading is hidden and
	/// the feature view is shown.
	/// </summary>
	void Update()
	{
		if (GlobeData.isFirst && Platform.GetTimeLeft() <= 0)
		{
			GlobeData.isFirst = false;
			Platform.HideFakeLoading();
			
			Platform.ShowFullScreenSmall();
			ShowFeatureView();
			Platform.cancleAllNotification();
		}
	}
	
	/// <summary>
	/// Blocked while the tutorial background is shown. On the main menu it opens the exit dialog
	/// instead of navigating. Elsewhere a throttled click closes the side menu and steps back one
	/// level: from the ready screen to the list it came from, from season or cup to kickMenu, and
	/// from anything else to mainMenu.
	/// </summary>
	public void BackPressed()
	{
		if (TutorialsManager.instance.bg.active) 
		{
			return;
		}
		if (activeMenu != mainMenu)
		{			
			if (ProposeClick(null))
			{
				MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonBack);
				// From the ready screen the target follows gameMatchType. For example, after
				// SeasonGameReadyPressed it is LeagueGame, so back goes to seasonMenu. Any other
				// match type leaves the screen unchanged.
				if (activeMenu == readyMenu)
				{
					if (SecondaryMenuOn)
					{
						slidingController.Dismiss();
						SecondaryMenuOn = false;
					}
					if (gameMatchType == EMatchType.QuickGame)
					{
						SetActiveMenu(kickMenu, true);
					}
					else if (gameMatchType == EMatchType.LeagueGame)
					{
						SetActiveMenu(seasonMenu, true);
					}
					else if (gameMatchType == EMatchType.CupGame)
					{
						SetActiveMenu(cupMenu, true);
					}
				}
				else if (activeMenu == seasonMenu || activeMenu == cupMenu)
				{
					if (SecondaryMenuOn)
					{
						slidingController.Dismiss();
						SecondaryMenuOn = false;
					}
					SetActiveMenu(kickMenu, true);
				}
				else
				{
					if (SecondaryMenuOn)
					{
						slidingController.Dismiss();
						SecondaryMenuOn = false;	
					}
					SetActiveMenu(mainMenu, true);
				}
			}
		}
		else
		{
			ShowDialogExitGame();
		}
	}
	
	/// <summary>
	/// Changes no menu; GlobeData.nextScene is set before LoadLevel so the value is in place when
	/// the loading scene starts.
	/// </summary>
	public void ChallengePressed()
	{
		if (ProposeClick(null))
		{	
			GlobeData.nextScene = 2;
			Application.LoadLevel("loading");
		}
	}
	
	/// <summary>
	/// The ready-screen handlers record gameMatchType before switching, because BackPressed and
	/// ShowEndOfGame later route on it. They close the side menu directly rather than through
	/// ToggleSecondaryMenu, so tutorial hand pointers stay as they are.
	/// </summary>
	public void CupGameReadyPressed()
	{
		if (readyMenu != activeMenu)
		{
			if (ProposeClick(null))
			{
				MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
				if (SecondaryMenuOn)
				{
					slidingController.Dismiss();
					SecondaryMenuOn = false;
				}
				
				gameMatchType = EMatchType.CupGame;
				SetActiveMenu(readyMenu, true);
			}
		}
	}
	
	/// <summary>
	/// Closes the side menu only when it is open, and does so through ToggleSecondaryMenu, which
	/// also moves the tutorial hand pointers.
	/// </summary>
	public void CupPressed()
	{
		if (cupMenu != activeMenu)
		{
			if (ProposeClick(null))
			{
				if (SecondaryMenuOn)
				{
					ToggleSecondaryMenu();
				}
				
				MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
				SetActiveMenu(cupMenu, true);
			}
		}
	}

	/// <summary>
	/// Same pattern as CupPressed. The activeMenu guard stops a repeat press from re-entering the
	/// screen already shown.
	/// </summary>
	public void DraftPressed()
	{
		if (storeDraftMenu != activeMenu)
		{
			if (ProposeClick(null))
			{
				MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
				if (SecondaryMenuOn)
				{
					ToggleSecondaryMenu();
				}
				SetActiveMenu(storeDraftMenu, true);
			}
		}
	}
	
	/// <summary>
	/// Runs after InitActiveMenu has chosen activeMenu and MenuInit has prepared the other screens,
	/// so activeMenu must be non-null here. The level-up screen slides in with animation; any other
	/// first screen appears at once.
	/// </summary>
	private void Init()
	{
		InitActiveMenu();
		MenuInit();
		if (activeMenu == levelUpMenu)
		{
			activeMenu.Controller.BringIn();
			activeMenu.OnEnter();
		}
		else
		{
			activeMenu.Controller.BringInImmediate();
			activeMenu.OnEnter();
		}
	}
	
	/// <summary>
	/// Chooses the first screen by priority: a pending matchResult wins, then a pending level-up,
	/// then GlobeData.nextMenu (0 main, 1 kick, 2 season, 3 cup). Every choice except the main menu
	/// hides the side menu at once. For a nextMenu value outside 0 to 3, activeMenu keeps whatever
	/// it held before.
	/// </summary>
	private void InitActiveMenu()
	{
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.BgmMenu);
		if (AppManager.instance.StoreManager.myTeamData.matchResult != null)
		{
			SecondaryMenuOn = false;
			slidingController.DismissImmediate();
			activeMenu = resultMenu;
		}
		else if (AppManager.instance.ShouldLevelUp())
		{
			SecondaryMenuOn = false;
			slidingController.DismissImmediate();
			activeMenu = levelUpMenu;
		}
		else
		{
			// After a game the lose dialog opens when isLose was set. Otherwise Random.Range(0,10)
			// returns an int from 0 to 9 and only 0, 1 and 2 pass, so it still opens on about 3 in
			// 10 returns. Clearing isGame stops this from repeating.
			if (AppManager.instance.isGame)
			{
				AppManager.instance.isGame = false;
				if (AppManager.instance.isLose)
				{
					AppManager.instance.isLose = false;
					ShowDialogLose();
				}
				else
				{
					if (UnityEngine.Random.Range(0,10) < 3)
					{
						ShowDialogLose();
					}
				}
			}
			if (GlobeData.nextMenu == 0)
			{
				activeMenu = mainMenu;
			}
			else if (GlobeData.nextMenu == 1)
			{
				SecondaryMenuOn = false;
				slidingController.DismissImmediate();
				activeMenu = kickMenu;
			}
			else if (GlobeData.nextMenu == 2)
			{
				SecondaryMenuOn = false;
				slidingController.DismissImmediate();
				activeMenu = seasonMenu;
			}
			else if (GlobeData.nextMenu == 3)
			{
				SecondaryMenuOn = false;
				slidingController.DismissImmediate();
				activeMenu = cupMenu;
			}	
		}
		// Reset so that a later scene load with no request opens on the main menu, unless a result
		// or level-up takes priority.
		GlobeData.nextMenu = 0;
	}
	
    /// <summary>
    /// Shows the menu instantly, runs its Init while it is shown, then hides it instantly, so every
    /// prepared screen ends hidden. Null entries and menus without a Controller are tolerated.
    /// </summary>
    void InitMenu(ShellMenu menu)
    {
		if (menu != null)
		{
	        if (menu.Controller != null)
	        {
	            menu.Controller.BringInImmediate();
	        }
	        
	        menu.Init();
	        
	        if (menu.Controller != null)
	        {
	            menu.Controller.DismissImmediate();
	        }
		}
    }
	
	/// <summary>
	/// Parents a spawned popup under the given root and zeroes its local position and rotation. If
	/// it has an AdjustPositionX component, that component's Awake is called again after
	/// reparenting and the scale is left to it; otherwise the scale is reset to one.
	/// </summary>
	void InitPopupObj(GameObject obj, Transform parent)
	{
		obj.transform.parent = parent;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localRotation = Quaternion.identity;
		if (obj.GetComponent<AdjustPositionX>() != null)
		{
			obj.GetComponent<AdjustPositionX>().Awake();
		}
		else
		{
			obj.transform.localScale = Vector3.one;
		}
	}
	
	/// <summary>
	/// True only when activeMenu is one of the five store screens or the team upgrade or uniform
	/// screen; SetActiveMenu compares its value before and after a switch.
	/// </summary>
	public bool IsBuyMenu()
	{
		if (activeMenu != storeDraftMenu && 
			activeMenu != storeBoostsMenu && 
			activeMenu != storeFreeAgentsMenu && 
			activeMenu != storeUniformMenu && 
			activeMenu != storeUpgradeMenu && 
			activeMenu != teamUpgradeMenu && 
			activeMenu != teamUniformMenu)
		{
			return false;
		}
		return true;
	}

	public void KickPressed()
	{
		if (kickMenu != activeMenu)
		{
			if (ProposeClick(null))
			{
				MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
				if (SecondaryMenuOn)
				{
					ToggleSecondaryMenu();
				}
				SetActiveMenu(kickMenu, true);
			}
		}
	}
	
	public void LinkFacebook()
	{
		Platform.ShowFullScreenSmall();
	}

    /// <summary>
    /// Prepares every entry of allMenu except the current activeMenu, which Init brings in itself.
    /// On low quality, indices 4, 8 to 11 and 14 to 17 are skipped, nine entries in all, so those
    /// screens never get their Init call here.
    /// </summary>
    void MenuInit()
    {
		for (int i = 0; i < allMenu.Length; ++i)
		{
			if (QualityManager.CurrentQuality == QualityManager.EQuality.LOW)
			{
				if (i == 4 || (i <= 11 && i >= 8) || (i <= 17 && i >= 14))
				{
					continue;
				}
			}
            if (activeMenu != allMenu[i])
            {
                InitMenu(allMenu[i]);
            }
		}

    }
	
	/// <summary>
	/// Opens or closes the side menu without changing the screen.
	/// </summary>
	public void MenuPressed()
	{
		if (ProposeClick(null))
		{
			MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
			ToggleSecondaryMenu();
		}
	}

	public void NewSeasonPressed()
	{
		if (newSeasonMenu != activeMenu)
		{
			if (ProposeClick(null))
			{
				MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
				if (SecondaryMenuOn)
				{
					ToggleSecondaryMenu();
				}
				SetActiveMenu(newSeasonMenu, true);
			}
		}
	}

	/// <summary>
	/// Debounces clicks. A click passes when none was accepted before, when at least
	/// MinumumClickDelay seconds of real time have passed, or when it hits the same non-null
	/// collider as the last one. With the default 1.0 and a last click at 5.0, a null click at 5.4
	/// is rejected and one at 6.0 passes because 5.0 + 1.0 &lt;= 6.0. Only accepted clicks move the
	/// timer, so rejected taps do not extend the wait.
	/// </summary>
	public bool ProposeClick(Collider collider)
	{
		bool accepted = false;
		float time = Time.realtimeSinceStartup;
		// Every call in this class passes null, so for them only the first two tests can succeed.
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

	public void QuickGamePressed()
	{
		if (readyMenu != activeMenu)
		{
			if (ProposeClick(null))
			{
				MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
				if (SecondaryMenuOn)
				{
					slidingController.Dismiss();
					SecondaryMenuOn = false;
				}
				gameMatchType = EMatchType.QuickGame;
				SetActiveMenu(readyMenu, true);
			}
		}
	}
	
	/// <summary>
	/// Also handed to DialogEndOfGame as its callback when a match result is pending; it does not
	/// touch the side menu.
	/// </summary>
	public void ResultPressed()
	{
		if (resultMenu != activeMenu)
		{
			if (ProposeClick(null))
			{
				MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
				SetActiveMenu(resultMenu, true);
			}
		}
	}

	public void SeasonGameReadyPressed()
	{
		if (readyMenu != activeMenu)
		{
			if (ProposeClick(null))
			{
				MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
				if (SecondaryMenuOn)
				{
					slidingController.Dismiss();
					SecondaryMenuOn = false;
				}
				gameMatchType = EMatchType.LeagueGame;
				SetActiveMenu(readyMenu, true);
			}
		}
	}
	
	public void SeasonPressed()
	{
		if (seasonMenu != activeMenu)
		{
			if (ProposeClick(null))
			{
				if (SecondaryMenuOn)
				{
					ToggleSecondaryMenu();
				}
				
				MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
				SetActiveMenu(seasonMenu, true);
			}
		}
	}

    /// <summary>
    /// Swaps the visible screen. Passing null does nothing. When animate is true, the old and new
    /// menus use the animated Dismiss/BringIn. When it is false, they use the immediate variants
    /// and the side menu is toggled at the end.
    /// </summary>
    public void SetActiveMenu(ShellMenu newActive, bool animate = false)
    {   
		// Captured before activeMenu changes, so the feature-view logic below can tell a move into
		// or out of the buy screens.
		var wasBuyMenu = IsBuyMenu();
        if (newActive != null)        
        {
	        if (activeMenu != null)
	        {
	            activeMenu.OnExit();
	            if (activeMenu.Controller != null)
	            {
					if (animate)
					{
	            		activeMenu.Controller.Dismiss();
					}
					else
					{
						activeMenu.Controller.DismissImmediate();
					}
	            }
	        }

	        activeMenu = newActive;
			var nowBuyMenu = IsBuyMenu();
			// Entering a buy screen hides the feature view. Leaving one, or moving between two
			// other screens, calls ShowFeatureView, which applies its own checks. Moving between
			// two buy screens leaves the feature view alone.
			if (wasBuyMenu != nowBuyMenu)
			{
				if (nowBuyMenu)
				{
					Platform.HideFeatureView();
				}
				else
				{
					ShowFeatureView();
				}
			}
			else if (!nowBuyMenu)
			{
				ShowFeatureView();
			}
			
	        if (activeMenu != null)
	        {
	            if (activeMenu.Controller != null)
	            {
					if (animate)
					{
	            	   	activeMenu.Controller.BringIn();
					}
					else
					{
						activeMenu.Controller.BringInImmediate();
					}
	            }
	            activeMenu.OnEnter();
	        }
	        
	        // Headers are swapped only when the new screen uses a different header object, and
	        // always with the animated calls, even when animate is false. A header shared by both
	        // screens stays up.
	        if (activeHeader != activeMenu.header)
	        {
	            if (activeHeader != null)
	            {
					activeHeader.OnExit();
					if (activeHeader.Controller != null)
					{
						activeHeader.Controller.Dismiss();
					}
	            }
				activeHeader = activeMenu.header;
	            if (activeHeader != null)
	            {
					activeHeader.OnEnter();
					if (activeHeader.Controller != null)
					{
		                activeHeader.Controller.BringIn();
					}
	            }
	        }
	        
	        if (activeSubHeader != activeMenu.subHeader)
	        {
	            if (activeSubHeader != null)
	            {
					activeSubHeader.OnExit();
					if (activeSubHeader.Controller != null)
					{
						activeSubHeader.Controller.Dismiss();
					}
	            }
				activeSubHeader = activeMenu.subHeader;
	            if (activeSubHeader != null)
	            {
					activeSubHeader.OnEnter();
					if (activeSubHeader.Controller != null)
					{
				        activeSubHeader.Controller.BringIn();
					}
				}
	        }

	        // The tab index is set on every switch, so a shared header still highlights the new
	        // screen's tab.
	        if (activeHeader != null)
	        {
	            activeHeader.SetActiveTabIndex(activeMenu.headerIndex);
	        }
	        
	        if (activeSubHeader != null)
	        {
	            activeSubHeader.SetActiveTabIndex(activeMenu.subHeaderIndex);
	        }

			if (!animate)
			{
				ToggleSecondaryMenu();
			}
        }
    }
	
	/// <summary>
	/// The Set helpers switch screens without ProposeClick, so they are not throttled; SetLevelUp
	/// is handed to DialogEndOfGame as a callback.
	/// </summary>
	public void SetCup()
	{
		SetActiveMenu(cupMenu, true);
	}
	
	public void SetKick()
	{
		SetActiveMenu(kickMenu, true);
	}
	
	public void SetLevelUp()
	{
		SetActiveMenu(levelUpMenu, true);
	}

	/// <summary>
	/// Unlike the other Set helpers, it closes the side menu first.
	/// </summary>
	public void SetMain()
	{
		if (SecondaryMenuOn)
		{
			slidingController.Dismiss();
			SecondaryMenuOn = false;
		}
		SetActiveMenu(mainMenu, true);
	}
	
	public void SetReward()
	{
		SetActiveMenu(rewardMenu, true);
	}
	
	public void SetSeason()
	{
		SetActiveMenu(seasonMenu, true);
	}
	
	/// <summary>
	/// Each Show method follows one pattern: clone the prefab, attach it under popupsRoot, then set
	/// up and show its dialog component if one is found. If the component is missing, the clone
	/// stays in the scene without setup. Here the action goes to DialogAutoLoading.Setup.
	/// </summary>
	public void ShowAutoLoading(System.Action action)
	{
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
		var go = (GameObject)Instantiate(dialogAutoLoading);
		InitPopupObj(go, popupsRoot);
		DialogAutoLoading dialog = go.GetComponent<DialogAutoLoading>();
		if (dialog != null)
		{
			dialog.Setup(action);
			dialog.Show();
		}
	}
	
	public void ShowDialogDailyBonus()
	{
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
		GameObject go = (GameObject)Instantiate(dialogDailyBonus);
		InitPopupObj(go, popupsRoot);
		DialogDailyBonus dialog = go.GetComponent<DialogDailyBonus>();
		if (dialog != null)
		{
			dialog.Setup();
			dialog.Show();
		}
	}
	
	public void ShowDialogDailyTask()
	{
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
		GameObject go = (GameObject)Instantiate(dialogDailyTask);
		InitPopupObj(go, popupsRoot);
		DialogDailyTask dialog = go.GetComponent<DialogDailyTask>();
		if (dialog != null)
		{
			dialog.Setup();
			dialog.Show();
		}
	}
	
	/// <summary>
	/// Plays the draft sound rather than the click sound and passes id straight to
	/// DialogDraftSpin.Set.
	/// </summary>
	public void ShowDialogDraftSpin(int id)
	{
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.DraftProceed);
		GameObject go = (GameObject)Instantiate(dialogDraftSpin);
		InitPopupObj(go, popupsRoot);
		DialogDraftSpin dialog = go.GetComponent<DialogDraftSpin>();
		if (dialog != null)
		{
			dialog.Set(id);
			dialog.Show();
		}
	}
	
	public void ShowDialogExitGame()
	{
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
		GameObject go = (GameObject)Instantiate(dialogExitGame);
		InitPopupObj(go, popupsRoot);
		DialogExitGame dialog = go.GetComponent<DialogExitGame>();
		if (dialog != null)
		{
			dialog.Setup();
			dialog.Show();
		}
	}
	
	public void ShowDialogFieldLevel()
	{
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
		GameObject go = (GameObject)Instantiate(dialogFieldLevel);
		InitPopupObj(go, popupsRoot);
		DialogFieldLevel dialog = go.GetComponent<DialogFieldLevel>();
		if (dialog != null)
		{
			dialog.Setup();
			dialog.Show();
		}
	}
	
	/// <summary>
	/// Plays the new-player sound; data and type go to DialogGetPlayer.Set unchanged.
	/// </summary>
	public void ShowDialogGetPlayer(PlayerData data, ERosterPositionType type)
	{
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.GetNewPlayer);
		GameObject go = (GameObject)Instantiate(dialogGetPlayer);
		InitPopupObj(go, popupsRoot);
		DialogGetPlayer dialog = go.GetComponent<DialogGetPlayer>();
		if (dialog != null)
		{
			dialog.Set(data, type);
			dialog.Show();
		}
	}
	
	/// <summary>
	/// No sound here, unlike most dialogs; InitActiveMenu calls it during startup after a game.
	/// </summary>
	public void ShowDialogLose()
	{
		GameObject go = (GameObject)Instantiate(dialogLose);
		InitPopupObj(go, popupsRoot);
		DialogLose dialog = go.GetComponent<DialogLose>();
		if (dialog != null)
		{
			dialog.Setup();
			dialog.Show();
		}
	}
	
	/// <summary>
	/// Logs an analytics event before opening; ShowDialogWeekSale does the same with a different
	/// last argument.
	/// </summary>
	public void ShowDialogMonthSale()
	{
		Platform.FlurryLogEvent(Flurry.LTO, FlurryType.LTO_show, 1);
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
		GameObject go = (GameObject)Instantiate(dialogMonthSale);
		InitPopupObj(go, popupsRoot);
		DialogMonthSale dialog = go.GetComponent<DialogMonthSale>();
		if (dialog != null)
		{
			dialog.Setup();
			dialog.Show();
		}
	}
	
	public void ShowDialogPurchase(ECurrencyType currencyType)
	{
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
		GameObject go = (GameObject)Instantiate(dialogPurchase);
		InitPopupObj(go, popupsRoot);
		DialogPurchase dialog = go.GetComponent<DialogPurchase>();
		if (dialog != null)
		{
			dialog.Setup(currencyType);
			dialog.Show();
		}
	}
	
	/// <summary>
	/// Spawns and positions the prefab only, with no component setup or Show call.
	/// </summary>
	public void ShowNotEnoughLog()
	{
		GameObject go = (GameObject)Instantiate(notEnoughtLog);
		InitPopupObj(go, popupsRoot);
	}
	
	/// <summary>
	/// Clones dialogRate but drives it through the DialogRequest component, the same type
	/// ShowDialogRequest uses, and plays no click sound.
	/// </summary>
	public void ShowDialogRate(RequestType type, System.Action yes, System.Action no)
	{
		GameObject go = (GameObject)Instantiate(dialogRate);
		InitPopupObj(go, popupsRoot);
		DialogRequest dialog = go.GetComponent<DialogRequest>();
		if (dialog != null)
		{
			dialog.Setup(type, yes, no);
			dialog.Show();
		}
	}
	
	
	public void ShowDialogRequest(RequestType type, System.Action yes, System.Action no)
	{
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
		GameObject go = (GameObject)Instantiate(dialogRequest);
		InitPopupObj(go, popupsRoot);
		DialogRequest dialog = go.GetComponent<DialogRequest>();
		if (dialog != null)
		{
			dialog.Setup(type, yes, no);
			dialog.Show();
		}
	}
	
	public void ShowDialogRules()
	{
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
		GameObject go = (GameObject)Instantiate(dialogRules);
		InitPopupObj(go, popupsRoot);
		DialogRules dialog = go.GetComponent<DialogRules>();
		if (dialog != null)
		{
			dialog.Setup();
			dialog.Show();
		}
	}
	
	/// <summary>
	/// Calls Set rather than Setup on DialogSeasonRank.
	/// </summary>
	public void ShowDialogSeasonRank()
	{
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
		GameObject go = (GameObject)Instantiate(dialogSeasonRank);
		InitPopupObj(go, popupsRoot);
		DialogSeasonRank dialog = go.GetComponent<DialogSeasonRank>();
		if (dialog != null)
		{
			dialog.Set();
			dialog.Show();
		}
	}
	
	/// <summary>
	/// Calls the SDK interstitial before the settings dialog is built.
	/// </summary>
	public void ShowDialogSetting()
	{
		CytarenSdk.Instance.ShowInterstitial();
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
		GameObject go = (GameObject)Instantiate(dialogSetting);
		InitPopupObj(go, popupsRoot);
		DialogSetting dialog = go.GetComponent<DialogSetting>();
		if (dialog != null)
		{
			dialog.Setup();
			dialog.Show();
		}
	}
	
	/// <summary>
	/// The callback is passed unchanged to DialogSwapPlayer.Set together with id.
	/// </summary>
	public void ShowDialogSwapPlayer(int id, System.Action<int, int> callback)
	{
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
		var go = (GameObject)Instantiate(dialogSwapPlayer);
		InitPopupObj(go, popupsRoot);
		DialogSwapPlayer dialog = go.GetComponent<DialogSwapPlayer>();
		if (dialog != null)
		{
			dialog.Set(id, callback);
			dialog.Show();
		}
	}
	
	/// <summary>
	/// At GlobeData.MaxLevel it calls Platform.showMaxLevel and returns without spawning a dialog
	/// or playing a sound.
	/// </summary>
	public void ShowDialogTeamMananger()
	{
		if (AppManager.instance.StoreManager.myTeamData.levelDataAndDailyTask.levelNum == GlobeData.MaxLevel)
		{
			Platform.showMaxLevel();
			return;
		}
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
		GameObject go = (GameObject)Instantiate(dialogTeamManager);
		InitPopupObj(go, popupsRoot);
		DialogTeamManager dialog = go.GetComponent<DialogTeamManager>();
		if (dialog != null)
		{
			dialog.Setup();
			dialog.Show();
		}
	}
	
	/// <summary>
	/// No click sound; isChips goes straight to DialogVideoReward.Setup.
	/// </summary>
	public void ShowDialogVideoReward(bool isChips)
	{
		GameObject go = (GameObject)Instantiate(dialogVideoReward);
		InitPopupObj(go, popupsRoot);
		DialogVideoReward dialog = go.GetComponent<DialogVideoReward>();
		if (dialog != null)
		{
			
			dialog.Setup(isChips);
			dialog.Show();
		}
	}
	
	public void ShowDialogWeekSale()
	{
		Platform.FlurryLogEvent(Flurry.LTO, FlurryType.LTO_show, 0);
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
		GameObject go = (GameObject)Instantiate(dialogWeekSale);
		InitPopupObj(go, popupsRoot);
		DialogWeekSale dialog = go.GetComponent<DialogWeekSale>();
		if (dialog != null)
		{
			dialog.Setup();
			dialog.Show();
		}
	}
	
	/// <summary>
	/// Picks the dialog's continue callback with the same priority InitActiveMenu uses: a pending
	/// result, then a level-up, then gameMatchType. If no branch matches, Show still runs without a
	/// Setup call.
	/// </summary>
	public void ShowEndOfGame(string title, string hName, string hR, string hH, string hE, string vName, string vR, string vH, string vE)
	{
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
		GameObject go = (GameObject)Instantiate(dialogEndOfGame);
		InitPopupObj(go, popupsRoot);
		DialogEndOfGame dialog = go.GetComponent<DialogEndOfGame>();
		if (dialog != null)
		{
			if (AppManager.instance.StoreManager.myTeamData.matchResult != null)
			{
				dialog.Setup(title, hName, hR, hH, hE, vName, vR, vH, vE, ResultPressed);
			}
			else if (AppManager.instance.ShouldLevelUp())
			{
				dialog.Setup(title, hName, hR, hH, hE, vName, vR, vH, vE, SetLevelUp);
			}
			else if (gameMatchType == EMatchType.QuickGame)
			{
				dialog.Setup(title, hName, hR, hH, hE, vName, vR, vH, vE, KickPressed);
			}
			else if (gameMatchType == EMatchType.LeagueGame)
			{
				dialog.Setup(title, hName, hR, hH, hE, vName, vR, vH, vE, SeasonPressed);
			}
			else if (gameMatchType == EMatchType.CupGame)
			{
				dialog.Setup(title, hName, hR, hH, hE, vName, vR, vH, vE, CupPressed);
			}
			dialog.Show();
		}
	}
	
	/// <summary>
	/// Skipped on the level-up screen at level 1. Otherwise the feature view is shown only after
	/// tutorialsData.firstMain is set and while isRate is false.
	/// </summary>
	private void ShowFeatureView()
	{
		if (activeMenu != levelUpMenu || AppManager.instance.StoreManager.myTeamData.levelDataAndDailyTask.levelNum != 1)
		{			
			if (AppManager.instance.StoreManager.myTeamData.tutorialsData.firstMain && isRate == false)
			{
				Platform.ShowFeatureView();
			}
		}
	}
	
	public void ShowField()
	{
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
		GameObject go = (GameObject)Instantiate(dialogField);
		InitPopupObj(go, popupsRoot);
		DialogField dialog = go.GetComponent<DialogField>();
		if (dialog != null)
		{
			dialog.Setup();
			dialog.Show();
		}
	}
	
	public void ShowPlayerInfo(int playerID)
	{
		MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
		GameObject go = (GameObject)Instantiate(dialogPlayerInfo);
		InitPopupObj(go, popupsRoot);
		DialogPlayerInfo dialog = go.GetComponent<DialogPlayerInfo>();
		if (dialog != null)
		{
			dialog.Setup(playerID);
			dialog.Show();
		}
	}
	
	/// <summary>
	/// When true, ShowFeatureView does nothing.
	/// </summary>
	public bool isRate = false;

	/// <summary>
	/// The stats sub-tab handlers close the side menu directly, like the ready-screen handlers,
	/// leaving tutorial pointers as they are.
	/// </summary>
	public void StatsAchievementPressed()
	{
		if (statsAchievement != activeMenu)
		{
			if (ProposeClick(null))
			{
				MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
				if (SecondaryMenuOn)
				{
					slidingController.Dismiss();
					SecondaryMenuOn = false;
				}
				SetActiveMenu(statsAchievement, true);
			}
		}
	}
	
	public void StatsBattersPressed()
	{
		if (statsBatters != activeMenu)
		{
			if (ProposeClick(null))
			{
				MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
				if (SecondaryMenuOn)
				{
					slidingController.Dismiss();
					SecondaryMenuOn = false;
				}
				SetActiveMenu(statsBatters, true);
			}
		}
	}
	
	public void StatsPitchersPressed()
	{
		if (statsPitchers != activeMenu)
		{
			if (ProposeClick(null))
			{
				MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
				if (SecondaryMenuOn)
				{
					slidingController.Dismiss();
					SecondaryMenuOn = false;
				}
				SetActiveMenu(statsPitchers, true);
			}
		}
	}
	

	/// <summary>
	/// Blocked on low quality with a not-supported notice. ToggleSecondaryMenu runs whatever the
	/// side menu's state, so a closed side menu opens and an open one closes as the screen
	/// switches.
	/// </summary>
	public void StatsPressed()
	{
		if (QualityManager.CurrentQuality == QualityManager.EQuality.LOW)
		{
			Platform.showNotSupport();
			return;
		}
		if (statsAchievement != activeMenu)
		{
			if (ProposeClick(null))
			{
				MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
				ToggleSecondaryMenu();
				SetActiveMenu(statsAchievement, true);
			}
		}
	}
	
	public void StatsTeamsPressed()
	{
		if (statsTeams != activeMenu)
		{
			if (ProposeClick(null))
			{
				MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
				if (SecondaryMenuOn)
				{
					slidingController.Dismiss();
					SecondaryMenuOn = false;
				}
				SetActiveMenu(statsTeams, true);
			}
		}
	}
	
	/// <summary>
	/// Opens the uniform store with isBat set. StoreUniformPressed opens the same screen without
	/// touching isBat, so it keeps its last value.
	/// </summary>
	public void StoreBatPressed()
	{
		if (storeUniformMenu != activeMenu)
		{
			if (ProposeClick(null))
			{
				MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
				isBat = true;
				SetActiveMenu(storeUniformMenu, true);
			}
		}
	}
	
	public void StoreBoostsPressed()
	{
		if (storeBoostsMenu != activeMenu)
		{
			if (ProposeClick(null))
			{
				MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
				SetActiveMenu(storeBoostsMenu, true);
			}
		}
	}
	
	public void StoreDraftPressed()
	{
		if (storeDraftMenu != activeMenu)
		{
			if (ProposeClick(null))
			{
				MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
				SetActiveMenu(storeDraftMenu, true);
			}
		}
	}
	
	public void StoreFreeAgentsPressed()
	{
		if (storeFreeAgentsMenu != activeMenu)
		{
			if (ProposeClick(null))
			{
				MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
				SetActiveMenu(storeFreeAgentsMenu, true);
			}
		}
	}
	
	/// <summary>
	/// Uses the same toggle-then-switch order as StatsPressed and lands on the boosts store.
	/// </summary>
	public void StorePressed()
	{
		if (storeBoostsMenu != activeMenu)
		{
			if (ProposeClick(null))
			{
				MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
				ToggleSecondaryMenu();
				
				SetActiveMenu(storeBoostsMenu, true);
			}
		}
	}
	
	public void StoreUniformPressed()
	{
		if (storeUniformMenu != activeMenu)
		{
			if (ProposeClick(null))
			{
				MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
				SetActiveMenu(storeUniformMenu, true);
			}
		}
	}
	
	public void StoreUpgradePressed()
	{
		if (storeUpgradeMenu != activeMenu)
		{
			if (ProposeClick(null))
			{
				MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
				SetActiveMenu(storeUpgradeMenu, true);
			}
		}
	}
	
	public void TeamBatterPressed()
	{
		if (teamBatterMenu != activeMenu)
		{
			if (ProposeClick(null))
			{
				MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
				SetActiveMenu(teamBatterMenu, true);
			}
		}
	}
	
	public void TeamPitcherPressed()
	{
		if (teamPitcherMenu != activeMenu)
		{
			if (ProposeClick(null))
			{
				MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
				SetActiveMenu(teamPitcherMenu, true);
			}
		}
	}
	
	/// <summary>
	/// Has the same low-quality guard and toggle as StatsPressed and lands on the batter roster.
	/// </summary>
	public void TeamPressd()
	{
		if (QualityManager.CurrentQuality == QualityManager.EQuality.LOW)
		{
			Platform.showNotSupport();
			return;
		}
		if (teamBatterMenu != activeMenu)
		{
			if (ProposeClick(null))
			{
				MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
				ToggleSecondaryMenu();
				SetActiveMenu(teamBatterMenu, true);
			}
		}
	}
	
	public void TeamUniformPressed()
	{
		if (teamUniformMenu != activeMenu)
		{
			if (ProposeClick(null))
			{
				MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
				SetActiveMenu(teamUniformMenu, true);
			}
		}
	}
	
	public void TeamUpgradePressed()
	{
		if (teamUpgradeMenu != activeMenu)
		{
			if (ProposeClick(null))
			{
				MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonClick);
				SetActiveMenu(teamUpgradeMenu, true);
			}
		}
	}
	
	/// <summary>
	/// Flips the side menu and moves the tutorial hand pointers to match. Closing it returns the
	/// pointer to the menu button when the draft or stats pointer was up. Opening it hides the menu
	/// pointer and shows the draft pointer when firstDraftMain is false and draftNum[1] is
	/// non-zero, or else the stats pointer when firstStatsMain is false. Pointers change on opening
	/// only when the menu pointer was showing.
	/// </summary>
	public void ToggleSecondaryMenu()
	{
		if (SecondaryMenuOn)
		{
			if (TutorialsManager.instance.handDraft.active || TutorialsManager.instance.handStats.active)
			{
				TutorialsManager.instance.handMenu.SetActiveRecursively(true);
				TutorialsManager.instance.handDraft.SetActiveRecursively(false);
				TutorialsManager.instance.handStats.SetActiveRecursively(false);
			}
			slidingController.Dismiss();
			SecondaryMenuOn = false;
		}
		else
		{
			if (TutorialsManager.instance.handMenu.active)
			{
				TutorialsManager.instance.handMenu.SetActiveRecursively(false);
				if (!AppManager.instance.StoreManager.myTeamData.tutorialsData.firstDraftMain && AppManager.instance.StoreManager.myTeamData.draftNum[1] != 0)
				{
					TutorialsManager.instance.handDraft.SetActiveRecursively(true);
				}
				// Reads handDraft.active as just set above, so the stats pointer appears only when
				// the draft one did not.
				if(!TutorialsManager.instance.handDraft.active && !AppManager.instance.StoreManager.myTeamData.tutorialsData.firstStatsMain)
				{
					TutorialsManager.instance.handStats.SetActiveRecursively(true);
				}
			}
			slidingController.BringIn();
			SecondaryMenuOn = true;
		}
	}

	/// <summary>
	/// Refreshes the batter, pitcher and free-agent screens plus the main menu after a purchase.
	/// </summary>
	public void UpdateMenusAfterPlayerBought()
	{
		// Each screen's active state is captured before Refresh and set back afterwards, so it
		// keeps the visibility it had.
		foreach (ShellMenu menu in new ShellMenu[] { teamBatterMenu, teamPitcherMenu, storeFreeAgentsMenu })
		{
			var active = menu.Controller.gameObject.active;
			menu.Refresh();
			menu.Controller.gameObject.SetActiveRecursively(active);
		}
		// The main menu is refreshed without the active-state restore used in the loop.
		mainMenu.Refresh();
	}
	
	/// <summary>
	/// The reward is granted in FreeCoins, which is handed to ShowVideoAd as its callback.
	/// </summary>
	public void WatchAD()
	{
		CytarenSdk.ShowVideoAd(FreeCoins);
	}
	
	/// <summary>
	/// Adds 1500 money and 1 gem, saves, then refreshes topMenu so the new totals show; each call
	/// grants the reward again.
	/// </summary>
	public void FreeCoins()
	{
		AppManager.instance.StoreManager.myTeamData.money += 1500;
		AppManager.instance.StoreManager.myTeamData.gem += 1;
		AppManager.instance.StoreManager.Save();
		ShellManager.instance.topMenu.Refresh();
	}
	
	/// <summary>
	/// Like ShowNotEnoughLog, spawns and positions the prefab with no setup call.
	/// </summary>
	public void ShowNotDialogLog()
	{
		GameObject go = (GameObject)Instantiate(notDialog);
		InitPopupObj(go, popupsRoot);
	}
}
