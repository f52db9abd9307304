// Stand-in for the ad SDK; not the real library. It shows no ads and grants no rewards.
using System;

public class CytarenSdk
{
	public static readonly CytarenSdk Instance = new CytarenSdk();

	public void ShowInterstitial() { }

	// No ad is shown, so onRewarded is never called.
	public static void ShowVideoAd(Action onRewarded) { }
}
