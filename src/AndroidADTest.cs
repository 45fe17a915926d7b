/*
 * Connects the game to ad calls on an Android Java class through AndroidJavaClass static calls,
 * and reacts through public callback methods on this object. A reward video request starts a
 * two-second countdown in Update. If no reward clears it in time, Update revives the player with
 * PlayerContorller.Beborn. OnAdReward with flag 1 revives through SellOutBeborn instead. The
 * dismiss callbacks open further ads based on showFeedAdBool and showInterstitialAdcount, which
 * callers set beforehand.
 */
using UnityEngine;
using UnityEngine.UI;
class AndroidADTest : Singleton<AndroidADTest>
{
	public bool showFeedAdBool = false;
	/// <summary>
	/// Selects the ad that FullVideoAd_onAdDismissed opens next: 1 opens showInterstitialAd, 2
	/// opens showInterstitialAd2, and any other value opens none; each dismissal resets it to 0.
	/// </summary>
	public int showInterstitialAdcount = 0;
	/// <summary>
	/// Reward kind recorded by ShowRewardAD; OnAdReward runs SellOutBeborn only when this is 1.
	/// </summary>
	public int mFlag = -1;

	bool loadReward = false;  
	public bool showBannerAdBool = false;


	/// <summary>
	/// Seconds left before the reward fallback fires. It starts at 2, so Update also counts down
	/// once after launch; with loadReward false that pass does nothing.
	/// </summary>
	float rewardCDTime = 2;

	protected override void Awake()
    {
        base.Awake();
        // Keeps this object across scene loads.
        DontDestroyOnLoad(this);
	}
	private void Update()
	{
		if (rewardCDTime >0)
		{
			rewardCDTime -= Time.deltaTime;
			// Example: ShowRewardAD at time t sets 2 s. If OnAdReward has not cleared loadReward
			// by t+2, the player is revived through Beborn, which destroys the bag items rather
			// than selling them.
			if (loadReward&&rewardCDTime<=0)
			{
				loadReward = false;
				PlayerContorller.Instance.Beborn();
			}
		}
	}

	public void showBanner(bool isopen)
	{
		AndroidJavaClass c = new AndroidJavaClass("com.unity3d.player.GameMainActivity");
		if (c != null)
		{
			c.CallStatic("showBannerAdForVisibility", isopen);
		}
		else
		{
			Debug.Log("showBanner field");
		}
	}
	
	
	

	public void ShowRewardAD(int i)
	{
		// Resets the countdown before the call, so the fallback window is a full 2 s from this
		// request.
		rewardCDTime = 2;
		loadReward = true;
		AndroidJavaClass c = new AndroidJavaClass("com.unity3d.player.GameMainActivity");
		if (c != null)
		{
			c.CallStatic("showRewardVideoAd");
			Debug.Log("showRewardVideoAd done");
			mFlag = i;
		}
		else
		{
			Debug.Log("showRewardVideoAd field");
		}
	}


	public void OnAdReward()
	{
		// Clearing loadReward here stops Update from also running Beborn for the same ad; a reward
		// that comes after the fallback has revived the player is ignored.
		if (mFlag == 1 && loadReward)
		{
			rewardCDTime = 2;
			loadReward = false;
			PlayerContorller.Instance.SellOutBeborn();
		}
		Debug.Log("获得奖励" + mFlag);
	}



	public void showFeedAd(bool isOpen)
	{
		AndroidJavaClass c = new AndroidJavaClass("com.unity3d.player.GameMainActivity");
		if (c != null)
		{
			c.CallStatic("showFeedAdForVisibility",isOpen);
		}
		else
		{
			Debug.Log("showInterstitialAd field");
		}
	}
	public void showInterstitialAd()
	{
		AndroidJavaClass c = new AndroidJavaClass("com.unity3d.player.GameMainActivity");
		if (c != null)
		{
			c.CallStatic("showInterstitialAd");
		}
		else
		{
			Debug.Log("showInterstitialAd field");
		}
	}

	public void showInterstitialAd2()
	{
		AndroidJavaClass c = new AndroidJavaClass("com.unity3d.player.GameMainActivity");
		if (c != null)
		{
			c.CallStatic("showInterstitialAd2");
		}
		else
		{
			Debug.Log("showInterstitialAd2 field");
		}
	}



	public void showFullVideoAd()
	{
		AndroidJavaClass c = new AndroidJavaClass("com.unity3d.player.GameMainActivity");
		if (c != null)
		{
			c.CallStatic("showFullVideoAd");
		}
		else
		{
			Debug.Log("showInterstitialAd2 field");
		}
	}

	public void InterstitialAd_onAdDismissed()
	{
		if (showFeedAdBool)
		{
			showFeedAd(true);
			showFeedAdBool = false;
		}
	}
	public void FullVideoAd_onAdDismissed()
	{
		// Reads the count a caller set before the video; after the reset below, a later dismissal
		// shows nothing until the count is set again.
		if (showInterstitialAdcount==1)
		{
			showInterstitialAd();
		}

		if (showInterstitialAdcount==2)
		{
			showInterstitialAd2();
		}

		showInterstitialAdcount = 0;
	}
}
