/*
 * Wraps AdColony interstitial video ads as a scene singleton: at start it picks the app and zone
 * ids for the platform, configures the SDK, requests an ad and registers the SDK callbacks. The
 * request callback keeps the delivered ad in _ad, and PlayAd mutes game sound, pauses the game,
 * shows that ad, drops it and requests the next one. Update and the timer coroutine retry a
 * request about every 10 seconds while no ad is held. When a reward is granted, the gamePlay and
 * videoPrize flags decide whether play continues or the home screen grants its prize.
 */
using System;
using System.Collections;
using System.Collections.Generic;


using UnityEngine;
using AdColony;

public class AdColonyHandler : MonoBehaviour
{	

	AdColony.InterstitialAd ad;
	/// <summary>
	/// Ad delivered by OnRequestInterstitial and waiting to be shown; null means none is ready,
	/// which PlayAd and Update both check.
	/// </summary>
	AdColony.InterstitialAd _ad;
	/// <summary>
	/// Together these run the retry cycle in Update: started marks a running timer, and OKtoGetAd
	/// turns true when it ends.
	/// </summary>
	bool OKtoGetAd;
	bool started;

	public int TimeBetweenAds = 10;
	/// <summary>
	/// Set before an ad plays to choose what a granted reward does; both are cleared once the
	/// reward callback handles them.
	/// </summary>
	public bool gamePlay;
	public bool videoPrize;

	public  bool IsAdAvailable;

	private string appIdios = "YOUR_ADCOLONY_IOS_APP_ID";
	private string zoneIdios = "YOUR_ADCOLONY_IOS_ZONE_ID";

	//Android Deets.
	private string appIdandroid = "YOUR_ADCOLONY_ANDROID_APP_ID";
	private string zoneIdandroid = "YOUR_ADCOLONY_ANDROID_ZONE_ID";


	public string appId;
	public string zoneId;


	/// <summary>
	/// Awake keeps the first instance here; any later one only logs an error and leaves this
	/// unchanged.
	/// </summary>
	private static AdColonyHandler _instance;
	public static AdColonyHandler instance
	{
		get
		{
			return _instance;
		}
	}

		
	void Awake ()
	{
		if(_instance != null )
		{
			Debug.LogError("Multiple Game Instances Exist.");
		}
		else
		{
			_instance = this;
		}
	}

    /// <summary>
    /// Only iOS gets the iOS ids, because the else branch gives every other platform, the editor
    /// included, the Android ids.
    /// </summary>
    void Start()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			appId = appIdandroid;
			zoneId = zoneIdandroid;
		}

		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			appId = appIdios;
			zoneId = zoneIdios;
		}
		else
		{
			appId = appIdandroid;
			zoneId = zoneIdandroid;
		}
		LetsStart ();
	}
		
	/// <summary>
	/// Resetting started lets the next Update begin a new timer.
	/// </summary>
	public void LetsStart()
	{
		
		Debug.Log("What is the app and zone id's?"+appId+zoneId);
		ConfigureAds ();
		RequestAd ();
		started = false;

		RegisterForAdsCallbacks();
		ConfigureAds ();

	}

	/// <summary>
	/// With no ad, the first frame starts the timer; after 10 seconds OKtoGetAd is true, so a
	/// request goes out and the timer restarts. Once _ad is held, OKtoGetAd stays true and polling
	/// pauses until PlayAd clears _ad.
	/// </summary>
	void Update()
	{
		if (_ad == null && OKtoGetAd == true) 
		{
			Debug.Log("No ads ready, trying to get one now");
			OKtoGetAd = false;
			RequestAd ();
		}
		if (OKtoGetAd == false && started == false)
		{
			started = true;
			StartCoroutine (timer());
		}
	}
		
  	public void ConfigureAds() 
	{
		Debug.Log("Trying to configure ads : ConfigureAd()");
    	AppOptions appOptions = new AppOptions();
    	appOptions.AdOrientation = AdOrientationType.AdColonyOrientationAll;
    	Ads.Configure(appId, appOptions, zoneId);
  	}

  	public void RequestAd() 
	{
		AdOptions adOptions = new AdOptions();
		adOptions.ShowPostPopup = false;
		adOptions.ShowPrePopup = false;
		Ads.RequestInterstitialAd(zoneId, adOptions);
    	Debug.Log("Trying to get an Ad : RequestAd()");
  	}
  
  	/// <summary>
  	/// Sound is stopped and muted before showing; the failed-reward path restores the volume.
  	/// </summary>
  	public void PlayAd()
	{
		Debug.Log ("ADCH PLAY AD");

		if (_ad != null) 
		{
			SoundManager.Instance.BackgroundSoundSource.Stop ();
			SoundManager.Instance.EffectSoundSource.Stop ();
			SoundManager.Instance.BackgroundSoundSource.volume = 0;
			SoundManager.Instance.EffectSoundSource.volume = 0;

			if(GamePlayUIState.instance != null)
			{
				GamePlayUIState.instance.playedAdColony = true;
			}


			Game._isPause = true;

			Debug.Log ("Ads is playable" + _ad.ToString ());

			Ads.ShowAd(_ad);
			// Clearing _ad keeps a shown ad from being played again, and the request right after
			// fetches a replacement.
			_ad = null;

			RequestAd ();

		} 
		else
		{
			Debug.Log ("Ads is not playable requesting");
			RequestAd ();
		}

	}
  
  	/// <summary>
  	/// Handlers are anonymous delegates, so each call adds another set to the SDK events.
  	/// </summary>
  	private void RegisterForAdsCallbacks() 
	{
    	AdColony.Ads.OnRequestInterstitial += delegate (InterstitialAd ad) 
		{
			_ad = ad;
      		Debug.Log("Ad is Ready to Play");
			IsAdAvailable = true;
			if (HomeUIState.instance != null)
				HomeUIState.instance.EnableDisableAdBtn();
    	};
    	AdColony.Ads.OnRequestInterstitialFailedWithZone += delegate (string zoneId) 
		{
      		Debug.Log(string.Format("AdColony.Ads.OnRequestInterstitialFailedWithZone called, zone: {0}", zoneId));
			IsAdAvailable = false;
    	};
    	AdColony.Ads.OnOpened += delegate (InterstitialAd ad_) {
      		Debug.Log("AdColony.Ads.OnOpened called");

       	};
    	AdColony.Ads.OnClosed += delegate (InterstitialAd ad_) {
      		Debug.Log(string.Format("AdColony.Ads.OnClosed called, expired: {0}", ad_.Expired));
      		
		};
    	AdColony.Ads.OnExpiring += delegate (InterstitialAd ad) 
		{

      			AdColony.Ads.RequestInterstitialAd(_ad.ZoneId, null);

    	};
    	AdColony.Ads.OnRewardGranted += delegate (string zoneId, bool success, string name, int amount) 
		{
      		Debug.Log(string.Format("AdColony.Ads.OnRewardGranted called\n\tzoneId: {0}\n\tsuccess: {1}\n\tname: {2}\n\tamount: {3}", 
				zoneId, success, name, amount));
			
			Debug.Log("In the Reward Granted bit on RegisterForAdsCallbacks");

			// A video not watched to its end earns nothing: the flags are cleared, the sound muted for the ad comes
			// back and a continue is offered again.
			if (!success)
			{
				SoundManager.Instance.BackgroundSoundSource.volume = 1 - Game.BGM;
				SoundManager.Instance.EffectSoundSource.volume = 1 - Game.EffectMusic;
				if (gamePlay == true)
				{
					GameGui.instance.PushPanel("ContinuteUIState");
				}
				gamePlay = false;
				videoPrize = false;
				return;
			}

	      	// A successful reward can serve both flags in one call; with neither set, only the
	      	// warning below is logged.
	      	if (gamePlay == true)
			{
				Debug.Log("GamePlay AdColony");
				gamePlay = false;
				Game.LastViewAdsContinue = System.DateTime.Now.ToString ();
				ContinueAfterVideo ();
			}

			if (videoPrize == true)
			{
				videoPrize = false;
				Debug.Log("In the HomeUI adcolony");
				HomeUIState.instance.GiveReward();
			}
			if (videoPrize == false && gamePlay == false)
			{
				Debug.Log("Something went wrong and the adcolony video type was never set");
			}
    	};
    	AdColony.Ads.OnCustomMessageReceived += delegate (string type, string message) {

      Debug.Log(string.Format("AdColony.Ads.OnCustomMessageReceived called\n\ttype: {0}\n\tmessage: {1}", type, message));
    	};	
  	}

	/// <summary>
	/// Leaves TimeBetweenAds unchanged if no profiles exist or none match; with several matches the
	/// last one wins.
	/// </summary>
	public void GetGameSparksSettings()
	{
		if (PlayerData.allSettingsProfiles == null) 
		{
			Debug.Log ("There is no PlayerData Yet.");
			return;
		} 

		for (int i =0; i < PlayerData.allSettingsProfiles.Length; i++) 
		{
			if (PlayerData.allSettingsProfiles [i].shortCode == "WatchAdsToContinueTimeDelay") 
			{
				TimeBetweenAds = PlayerData.allSettingsProfiles [i].wholeNumber;
			}
		}
	}

	public void ContinueAfterVideo()
	{
		GamePlayUIState.instance.Continue ();
	}

	/// <summary>
	/// Waits 10 seconds, then reopens a request and clears started so Update can restart this
	/// timer.
	/// </summary>
	IEnumerator timer()
	{
		yield return new WaitForSeconds(10);
		OKtoGetAd = true;
		started = false;

	}
	
}
