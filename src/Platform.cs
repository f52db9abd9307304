/*
 * Connects the game to its Android host activity through AndroidJavaObject calls for ads, billing,
 * ratings, notifications, analytics events and native dialogs. Each native call checks for a
 * non-null currentActivity first; without one, queries fall back to false, -1 or an empty string.
 * A purchase starts with Billing, which stores the caller's callback. The native side later
 * reports a SKU to OnPurchaseSuccess, which routes the reward to StorageManager with that stored
 * callback. Daily-bonus state is kept in PlayerPrefs, and days are counted from a UTC timestamp.
 */
using System;
using System.Reflection;
using UnityEngine;
using Random = UnityEngine.Random;

public class Platform : MonoBehaviour {
    /// <summary>
    /// The single surviving component; Awake sets it and OnApplicationQuit clears it.
    /// </summary>
    private static Platform _instance;
    /// <summary>
    /// Set by Billing and read by OnPurchaseSuccess, so only the callback from the most recent
    /// Billing call is handed on.
    /// </summary>
    public static Action callBack = null;
    public static AndroidJavaObject currentActivity;
    public static AndroidJavaClass jc;
    /// <summary>
    /// Order matters: OnPurchaseSuccess picks the reward by index. Indices 0–11 are currency packs,
    /// 12 is "field", 13 is "weeksale" and 14–17 are the monthly sales.
    /// </summary>
    private static string[] coinargs = new string[] { "money_0", "money_1", "money_2", "money_3", "money_4", "money_5",
        "gem_0", "gem_1", "gem_2", "gem_3", "gem_4", "gem_5" , "field" , "weeksale" ,"monthsale0", "monthsale1", "monthsale2", "monthsale3"};
    /// <summary>
    /// Holds twelve amounts, one for each index 0–11, which is the range OnPurchaseSuccess passes
    /// to GetPurchase.
    /// </summary>
    public static int[] coinNum = new int[] { 5000, 13000, 30000, 65000, 170000, 350000, 50, 130, 300, 650, 1700, 3500 };

    public static string[] moneyNum = new string[] { "$1.99", "$4.99", "$9.99", "$19.99", "$49.99", "$99.99" };

    /// <summary>
    /// Only its length is used here: cancleAllNotification cancels ids 0 to Length-1, which is 0, 1
    /// and 2.
    /// </summary>
    public static string[] notification = new string[] { "New chips in your field, COME and COLLECT them!"
        , "Daily Bonus is ready for you, come and play!", "You team is ready for next perfect inning!" };

    private void Awake()
    {
        // The first instance survives scene loads. Later copies are destroyed and return before
        // init, so init runs once per live instance.
        if (_instance == null)
        {
            _instance = this;
            GameObject.DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
            return;
        }
        init();
    }
    public static void init()
    {
        Debug.Log("init>>><><>  " + Debug.isDebugBuild);
        Debug.Log("0000000000" + currentActivity);
    }

    public static void Rating()
    {
        if (currentActivity != null)
            currentActivity.Call("internalRating");
    }

    public static long GetServerTime()
    {
        return DateTime.Now.Ticks;
    }

    public static void ShowUnityAds() {
        if (currentActivity != null) {
            currentActivity.Call ("playRewarded");
        }
    }

    public static bool IsUnityAdsReady() {
        if (currentActivity != null) {
            return currentActivity.Call<bool> ("isAdReadyToDisplay");
        }
        return false; 
    }


    public static bool CanShowUnityAds() {
        if (currentActivity != null) {
            return currentActivity.Call<bool> ("CanShowAdsVersion");
        }
        return false;
    }

    /// <summary>
    /// The callback is stored even when there is no activity, in which case no purchase starts and
    /// the callback stays pending.
    /// </summary>
    public static void Billing(int id, Action _callBack)
    {
        callBack = _callBack;
        if (currentActivity != null)
        {
            // The id is boxed into an object array so the native method receives it as a single
            // int argument.
            object[] parameters = new object[1];
            parameters[0] = id;
            currentActivity.Call("internalBuy", parameters);
        }
    }

    public static void ShowFullScreenSmall()
    {
        FlurryLogEvent(Flurry.View, FlurryType.Ads_show, 0);
        if (currentActivity != null)
            currentActivity.Call("internalShowFullScreenSmall");
    }

    public static void ShowFullScreenExitSmall()
    {
        FlurryLogEvent(Flurry.View, FlurryType.Ads_show, 0);
        if (currentActivity != null)
            currentActivity.Call("internalShowFullScreenExitSmall");
    }

    public static void HideFullScreenSmall()
    {
        if (currentActivity != null)
            currentActivity.Call("internalHideFullScreenSmall");
    }

    public static void HideFakeLoading()
    {
        if (currentActivity != null)
            currentActivity.Call("internalHideFakeLoading");
    }

    public static bool IsFullScreenSmallShowing()
    {
        if (currentActivity != null)
            return currentActivity.Call<bool>("internalIsFullScreenSmallShowing");
        else
            return false;
    }

    public static bool IsFullScreenSmallReady()
    {
        if (currentActivity != null)
            return currentActivity.Call<bool>("internalIsFulScreenSmallReady");
        else
            return false;
    }

    public static bool IsAdsFree()
    {
        if (currentActivity != null)
            return currentActivity.Call<bool>("internalIsAdsFree");
        return false;
    }

    public void OnApplicationQuit()
    {
        GameObject.Destroy(gameObject);
        _instance = null;
    }

    /// <summary>
    /// Called by name from the native side with the bought SKU. A null or unknown SKU does nothing.
    /// </summary>
    public void OnPurchaseSuccess(string skuId)
    {
        Debug.Log("on purchase success: " + skuId);
        
        if (skuId != null)
        {
            // SKUs in coinargs are distinct, so at most one index matches, even though the loop
            // does not break.
            for(int i = 0; i < coinargs.Length; i++)
            {
                if (skuId.Equals(coinargs[i]))
                {
                    if (i < 12)
                    {
                        AppManager.instance.StorageManager.GetPurchase(i, callBack);
                    }
                    else if (i == 12)
                    {
                        AppManager.instance.StorageManager.GetField(callBack);
                    }
                    else if (i == 13)
                    {
                        AppManager.instance.StorageManager.GetWeekSale(callBack);
                    }
                    else
                    {
                        // Monthly sales are zero-based from index 14: "monthsale2" sits at index
                        // 16, and 16 - 14 gives 2.
                        AppManager.instance.StorageManager.GetMonthSale(i - 14, callBack);
                    }

                    // Limited-time offers are logged with index minus 13. "weeksale" gives 0 and
                    // "monthsale0" gives 1. The player's current level is logged with them.
                    if (i == 12)
                        Platform.FlurryLogEvent(Flurry.Field, FlurryType.Purchase, 0);
                    else if (i >= 13)
                    {
                        Platform.FlurryLogEvent(Flurry.LTO, FlurryType.LTO_success, i - 13);
                        int level = AppManager.instance.StoreManager.myTeamData.levelDataAndDailyTask.levelNum;
                        Platform.FlurryLogEvent(Flurry.LTO, FlurryType.LTO_Level, level);
                    }

                    Debug.Log("Save Data");
                }
            }
        }
    }

    /// <summary>
    /// Called from the native side after a rewarded ad completes, to grant the ad reward.
    /// </summary>
    public void OnUnityAdsSuccess() {
        AppManager.instance.StorageManager.GetAdsPurchase ();
    }

    public static void ShowMoreGames()
    {
        FlurryLogEvent(Flurry.View, FlurryType.More_Game, 0);
        if (currentActivity != null)
            currentActivity.Call("internalMoreGames");
    }

    public static void LinkFacebook()
    {
        if (currentActivity != null)
            currentActivity.Call("internalShowFacebook");
    }

    public static void ShowInterstitialAd()
    {
        if (currentActivity != null)
            currentActivity.Call("showAdInterstitial");
    }

    /// <summary>
    /// Prints the event even with no activity. Both enums are sent as their int values, along with
    /// the count.
    /// </summary>
    public static void FlurryLogEvent(Flurry type, FlurryType id, int num)
    {
        print(type + " " + id + " " + num);
        if (currentActivity != null) {
            object[] parameter = new object[3];
            parameter [0] = (int)type;
            parameter [1] = (int)id;
            parameter [2] = num;
            currentActivity.Call ("flurryLogEvent", parameter);
        }
    }

    public static void showNotNetwork()
    {
        if (currentActivity != null)
            currentActivity.Call("internalShowNotNetwork");
    }
    public static void showNotDaily()
    {
        if (currentActivity != null)
            currentActivity.Call("internalShowNotDaily");
    }
    public static void showMaxLevel()
    {
        if (currentActivity != null)
            currentActivity.Call("internalShowMaxLevel");
    }
    public static void showNotSupport()
    {
        if (currentActivity != null)
            currentActivity.Call("internalShowNotSupport");
    }

    public static string GetPhoneModel() {
        if (currentActivity != null) {
            return currentActivity.Call<string> ("getModel");
        }
        return string.Empty;
    }

    public static void setNotification(Notification nt, bool hasGetReward, long delay, string title, string message)
    {
        // Nothing is scheduled if the player has turned notifications off in settings. The native
        // side receives the type as an int, the reward flag as 1 or 0, the delay, a fixed heading
        // and the message.
        if (AppManager.instance.StoreManager.settingData.notification && currentActivity != null)
        {
            object[] parameter = new object[5];
            parameter[0] = (int)nt;
            parameter[1] = hasGetReward ? 1 : 0;
            parameter[2] = delay; //timespan
            parameter[3] = "Real Baseball";
            parameter[4] = message;
            currentActivity.Call("internalSetNotification", parameter);
        }
    }

    public static void cancleNotification(int id)
    {
        if (currentActivity != null)
        {
            object[] parameter = new object[1];
            parameter[0] = id;
            currentActivity.Call("internalCancelNotification", parameter);
        }
    }

    public static void cancleAllNotification()
    {
        if (currentActivity != null)
        {
            for (int i = 0; i < notification.Length; i++)
            {
                cancleNotification(i);
            }
        }
    }

    public static void ShowFeatureView()
    {
        if (currentActivity != null)
            currentActivity.Call("internalShowFeatureView");
    }

    public static void HideFeatureView()
    {
        if (currentActivity != null)
            currentActivity.Call("internalHideFeatureView");
    }

    public static long GetTimeLeft()
    {
        if (currentActivity != null)
            return currentActivity.Call<long>("internalGetTimeLeft");
        // -1 means no native activity, so callers can tell it apart from a real remaining time.
        return -1;
    }

    public static int GetBonusDayCount()
    {
        return PlayerPrefs.GetInt("GetBonusDayCount", 0);
    }

    /// <summary>
    /// Returns the next bonus day index in 0–6, or -1 if less than a full day has passed since the
    /// last claim. Example: last day 6 with a claim more than a day ago gives 7, which wraps to 0.
    /// On first run the default time is two days back and the default day is -1, so the result is
    /// 0.
    /// </summary>
    public int DailyBonusDaysCurrent()
    {
        DateTime m_dtNow = DateTime.UtcNow;
        TimeSpan ts = m_dtNow - GetLastDateTime();
        int days = LastRewardDay();
        if (ts.TotalDays >= 1)
        {
            days++;
            if (days >= 7)
            {
                days = 0;
            } 
            return days;
        }
        return -1;
    }

    public static int GetBonusAlreadyGet()
    {
        return PlayerPrefs.GetInt("GetBonusAlreadyGet", 0);
    }
    public static int GetBonusAlreadyGet2()
    {
        return PlayerPrefs.GetInt("GetBonusAlreadyGet", 0);
    }
	public static int GetBonusDayCount2()
	{
		// With no default given, Unity's GetInt returns 0 for a missing key, so this matches
		// GetBonusDayCount.
		return PlayerPrefs.GetInt("GetBonusDayCount");
	}

    public DateTime GetLastDateTime()
    {
        // The default is InitDateTime written with ToString and read back with DateTime.Parse, so
        // both the stored and default strings go through the current culture's date format.
        return DateTime.Parse(PlayerPrefs.GetString("LastReceiveTime", InitDateTime().ToString()));
    }

    public int LastRewardDay()
    {
        // -1 when nothing has been stored yet, so the first increment in DailyBonusDaysCurrent
        // gives day 0.
        return PlayerPrefs.GetInt("CanreceiveDays", -1);
    }

    public static DateTime InitDateTime()
    {
        DateTime m_dtNow = DateTime.UtcNow;
        // Midnight UTC two days ago, which is far enough back that a fresh install is always at
        // least a day past its last claim.
        return new DateTime(m_dtNow.Year, m_dtNow.Month, m_dtNow.Day, 0, 0, 0).AddDays(-2);
    }

    public static DateTime GetToday()
    {
        DateTime m_dtNow = DateTime.UtcNow;
        DateTime today = new DateTime(m_dtNow.Year, m_dtNow.Month
                    , m_dtNow.Day, 0, 0, 0);
        return today;
    }

	public static void SetBonusDay(){
		// Resets the counter that GetBonusDayCount and GetBonusDayCount2 read.
		PlayerPrefs.SetInt ("GetBonusDayCount", 0);
	}
}
