/*
 * Starts the ad networks at launch and decides which network fills each ad slot, unless the player
 * has removed ads. Awake publishes a single persistent Instance, and Start reads the Inspector ids
 * and flags to set up AdMob, Unity Ads, Heyzap and optionally Chartboost. Start then loads the
 * next scene, so this object must sit in the first scene. Each public Show or fallback method
 * checks RemoveAds, then tries networks in a fixed priority. The level-end methods rotate that
 * priority across calls through the stored AdsTime value.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using Heyzap;
using ChartboostSDK;

public class AdsManager : MonoBehaviour 
{
	[Header("Admob Ids")]
	public string AdmobAppId;
	public string AdmobBannerId;
	public string AdmobInterstitialId;
	public string AdmobRewardedVideoId;

	[Header("Unity Ads Id")]		
	public string UnityAdsId;

	[Header("Heyzap Ads Id")]		
	public string HeyzapId;

	[Header("Chartboost Ids")]		
	public string ChartboostAppId;
	public string ChartbosstSignatureId;
 
	[Header("Initialization")]
	public static AdsManager Instance;
	public bool UseSmartBannerAtTop = false; 
	public bool UseSmartBannerAtBottom = false;
	public bool UseAdmobRewardedVideo = false; 		
	public bool UseChartBoostAds = false; 	

	private BannerView bannerView;
	private InterstitialAd interstitialAd;
	private RewardBasedVideoAd rewardBasedVideoAd;	

	const string ZoneId = "rewardedVideo";

	/// <summary>
	/// Other scripts such as AdsTest reach this object through Instance, and DontDestroyOnLoad
	/// keeps it and its loaded ads alive through the scene load that Start begins. A second
	/// AdsManager would overwrite Instance.
	/// </summary>
	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}
	void Start()
	{
		Time.timeScale = 1f;
		MobileAds.Initialize(AdmobAppId);
		if(UseSmartBannerAtTop)
			InitialzeAdmobSmartBannerAtTop();

		if(UseSmartBannerAtBottom)
			InitialzeAdmobSmartBannerAtBottom();

		if(UseAdmobRewardedVideo)
			InitializeAdmobRewardedVideo();

		if(UseChartBoostAds)
		{
			InitializeCharboostAds();
			// Caches Chartboost ads again every second, starting one second after launch, so the
			// later hasInterstitial and hasRewardedVideo checks can find ads.
			InvokeRepeating("LoadCharBoostAds",1f,1f);
		}	

		InitializeAdmobInterstitial();
		LoadAndRequestInterstitial();
		InitializeUnityAd();
		InitializeHeyzapAd();
		// Loads the scene that follows the current one in build order, for example index 0 then 1,
		// without blocking.
		SceneManager.LoadSceneAsync(Application.loadedLevel + 1);		
	}

	public void InitialzeAdmobSmartBannerAtBottom() 
    {
		// GetInt returns 0 for a missing key, so ads stay on until some code stores a non-zero
		// RemoveAds.
		if(PlayerPrefs.GetInt("RemoveAds") == 0)
		{
	        bannerView = new BannerView(AdmobBannerId, AdSize.SmartBanner, AdPosition.Bottom);
	        AdRequest request = new AdRequest.Builder().Build();
	        bannerView.LoadAd(request);
		}
    }

	public void InitialzeAdmobSmartBannerAtTop()
	{
		if(PlayerPrefs.GetInt("RemoveAds") == 0)
		{
	        // Both banner methods write the same field, and Start calls Top before Bottom. With
	        // both flags set, HideBanner and ShowBanner act on the bottom banner.
	        bannerView = new BannerView(AdmobBannerId, AdSize.SmartBanner, AdPosition.Top);
	        AdRequest request = new AdRequest.Builder().Build();
	        bannerView.LoadAd(request);
		}
	}

	public void InitializeAdmobInterstitial()
	{
		if(PlayerPrefs.GetInt("RemoveAds") == 0)
		{
	        interstitialAd = new InterstitialAd(AdmobInterstitialId);
	        LoadAndRequestInterstitial();
		 }
	}

	public void LoadAndRequestInterstitial()
	{
		if(PlayerPrefs.GetInt("RemoveAds",0) == 0)
		{
			AdRequest request = new AdRequest.Builder().Build();
	        interstitialAd.LoadAd(request);
	    }
	}

	public void InitializeAdmobRewardedVideo () 
	{	
		if(PlayerPrefs.GetInt("RemoveAds",0) == 0)
		{	
		    // The rewarded ad comes from the SDK's shared Instance, and the ad unit id is passed
		    // with each load.
		    rewardBasedVideoAd = RewardBasedVideoAd.Instance;
		    AdRequest request = new AdRequest.Builder().Build();
		    rewardBasedVideoAd.LoadAd(request, AdmobRewardedVideoId);
		}
	} 

	public void InitializeCharboostAds()
	{
		if(PlayerPrefs.GetInt("RemoveAds",0) == 0)
		{	
			Chartboost.CreateWithAppId(ChartboostAppId, ChartbosstSignatureId);
			Chartboost.cacheInterstitial (CBLocation.Default);
			Chartboost.cacheRewardedVideo (CBLocation.Default);
		}
	}
			  
	public void InitializeUnityAd()
	{
		if (PlayerPrefs.GetInt("RemoveAds",0) == 0)
		{	
	        if (!Advertisement.isInitialized)
	        {
	        	Advertisement.Initialize(UnityAdsId);
	        }
	    }
	}

	public void InitializeHeyzapAd()
	{
		if(PlayerPrefs.GetInt("RemoveAds",0) == 0)
		{	
			HeyzapAds.Start(HeyzapId, HeyzapAds.FLAG_NO_OPTIONS);
			HZVideoAd.Fetch();
		}
	}
	
	public void ShowAdmobInterstitial () 
	{
		if(PlayerPrefs.GetInt("RemoveAds",0) == 0)
		{
			if (interstitialAd.IsLoaded()) 
			{
				interstitialAd.Show();
			}
			// A new interstitial is requested after every call, shown or not, so a later call can
			// find one loaded.
			LoadAndRequestInterstitial();	
		}	
	}

	public void ShowRewardedVideoAdmob()
	{
		if(PlayerPrefs.GetInt("RemoveAds",0) == 0)
		{
			if (rewardBasedVideoAd != null && rewardBasedVideoAd.IsLoaded()) 
			{
			    rewardBasedVideoAd.Show();
			    // A shown video is used up, so the next one is requested at once.
			    InitializeAdmobRewardedVideo();
			}
		}	
	}

	public void ShowChartboostInterstitial () 
	{
		if(PlayerPrefs.GetInt("RemoveAds",0) == 0)
		{
		   	if (Chartboost.hasInterstitial (CBLocation.Default))
		   	{
	 			Chartboost.showInterstitial(CBLocation.Default);
			}
		}	
	}

	public void ShowChartbosstVideo()
	{
		if(PlayerPrefs.GetInt("RemoveAds",0) == 0)
		{
			if (Chartboost.hasRewardedVideo (CBLocation.Default))
			{
	 			Chartboost.showRewardedVideo(CBLocation.Default);
			}
		}	
	}

	public void LoadCharBoostAds()
	{
		if(PlayerPrefs.GetInt("RemoveAds") == 0)
		{	
			Chartboost.cacheInterstitial (CBLocation.Default);
			Chartboost.cacheRewardedVideo (CBLocation.Default);
		}
	}

	public void ShowUnityAd()
	{
		if (PlayerPrefs.GetInt("RemoveAds",0) == 0)
		{
		    if (Advertisement.IsReady())
		    {
		        Advertisement.Show();
		    }
		}
	}

	public void ShowHeyzapVideo()
	{
		if(PlayerPrefs.GetInt("RemoveAds",0) == 0)
		{		
 			if(HZVideoAd.IsAvailable())
 			{
 				HZVideoAd.Show();
 			}
		}
	}

	/// <summary>
	/// Tries networks in this order: Unity, Heyzap, Chartboost rewarded, Chartboost interstitial,
	/// then AdMob. The Unity and Heyzap branches return at once.
	/// </summary>
	public void PauseAndExitNoFnWithChartBosst()
	{
		if(PlayerPrefs.GetInt("RemoveAds") == 0)
		{		
		   	if(Advertisement.IsReady())
		   	{
	 			Advertisement.Show();
	 			return;
			}
		   	else if(HZVideoAd.IsAvailable())
		   	{
	 			HZVideoAd.Show();
	 			return;
			}
	 		else if (Chartboost.hasRewardedVideo (CBLocation.Default))
			{
	 			ShowChartbosstVideo();
			}
		   	else if (Chartboost.hasInterstitial (CBLocation.Default))
		   	{
	 			ShowChartboostInterstitial();
			}
		   	else 
			{
				ShowAdmobInterstitial();
				// This path returns because ShowAdmobInterstitial has already requested a new
				// interstitial. The two Chartboost paths fall through to that request below.
				return;
			}
			LoadAndRequestInterstitial();
		}
	}

	public void PauseAndExitNoButtonFnWithoutChartboost()
	{
		if(PlayerPrefs.GetInt("RemoveAds") == 0)
		{		
		   	if(Advertisement.IsReady())
		   	{
	 			Advertisement.Show();
			}
		   	else if(HZVideoAd.IsAvailable())
		   	{
	 			HZVideoAd.Show();
			}
			else 
			{
				ShowAdmobInterstitial();
			}	
		}
	}

	public void LevelFailedAndClearAdsWithOutChartBoost()
	{
		if(PlayerPrefs.GetInt("RemoveAds") == 0)
		{	
			// AdsTime is a stored rotation step, and each step has its own priority. At step 0,
			// Unity or Heyzap is shown with no change of step. Only the AdMob fallback moves to
			// step 1.
			if(PlayerPrefs.GetInt("AdsTime",0) == 0)
			{		
			   	if(Advertisement.IsReady())
			   	{
		 			Advertisement.Show();
		 			return;
				}
			   	else if(HZVideoAd.IsAvailable())
			   	{
		 			HZVideoAd.Show();
		 			return;
				}
			   	else
				{
					ShowAdmobInterstitial();
					// For example, at step 0 with Unity and Heyzap not ready, AdMob is tried and
					// the next call starts at step 1.
					PlayerPrefs.SetInt("AdsTime",1);
				}	
			}
			else if(PlayerPrefs.GetInt("AdsTime") == 1)
			{		
			   	if(Advertisement.IsReady())
			   	{
		 			Advertisement.Show();
		 			return;
				}
				else if(interstitialAd.IsLoaded()) 
				{
		 			ShowAdmobInterstitial();
		 			return;
				}
			   	else if(HZVideoAd.IsAvailable())
			   	{
		 			HZVideoAd.Show();
		 			return;
				}	
				// Reached only when no network had an ad. A successful show at step 1 returns and
				// leaves the step at 1.
				PlayerPrefs.SetInt("AdsTime",2);
			}
			else if(PlayerPrefs.GetInt("AdsTime") == 2)
			{		
				if(interstitialAd.IsLoaded()) 
				{
		 			ShowAdmobInterstitial();
		 			return;
				}	
				else if(Advertisement.IsReady())
			   	{
		 			Advertisement.Show();
		 			return;
				}
			   	else if(HZVideoAd.IsAvailable())
			   	{
		 			HZVideoAd.Show();
		 			return;
				}	
				// With nothing available at step 2, the rotation goes back to step 0.
				PlayerPrefs.SetInt("AdsTime",0);
			}

			LoadAndRequestInterstitial();
		}	
	}

	public void LevelCompleteAndFailedAdWithChartBoost()
	{
		if(PlayerPrefs.GetInt("RemoveAds") == 0)
		{	
			// Unlike the method above, step 0 also tries Chartboost before AdMob. The step
			// advances to 1 whenever Unity and Heyzap both lack an ad, whatever shows after that.
			if(PlayerPrefs.GetInt("AdsTime",0) == 0)
			{		
			   	if(Advertisement.IsReady())
			   	{
		 			Advertisement.Show();
		 			return;
				}
			    else if(HZVideoAd.IsAvailable())
			   	{
		 			HZVideoAd.Show();
		 			return;
				}
				else if (Chartboost.hasRewardedVideo (CBLocation.Default))
				{
		 			ShowChartbosstVideo();
				}
			   	else if (Chartboost.hasInterstitial (CBLocation.Default))
			   	{
		 			ShowChartboostInterstitial();
				}
			   	else
				{
		 			ShowAdmobInterstitial();
				}
				PlayerPrefs.SetInt("AdsTime",1);
			}
			else if(PlayerPrefs.GetInt("AdsTime") == 1)
			{		
			   	if(Advertisement.IsReady())
			   	{
		 			Advertisement.Show();
		 			return;
				}
				else if(interstitialAd.IsLoaded()) 
				{
		 			ShowAdmobInterstitial();
		 			return;
				}
				else if(HZVideoAd.IsAvailable())
			   	{
		 			HZVideoAd.Show();
		 			return;
				}
				else if (Chartboost.hasRewardedVideo (CBLocation.Default))
				{
		 			ShowChartbosstVideo();
				}
			   	else if (Chartboost.hasInterstitial (CBLocation.Default))
			   	{
		 			ShowChartboostInterstitial();
				}
				// Steps 1 and 2 advance once Unity, AdMob and Heyzap all lack an ad, whether or
				// not Chartboost then shows something.
				PlayerPrefs.SetInt("AdsTime",2);
			}
			else if(PlayerPrefs.GetInt("AdsTime") == 2)
			{		
				if(interstitialAd.IsLoaded()) 
				{
		 			ShowAdmobInterstitial();
		 			return;
				}	
				else if(Advertisement.IsReady())
			   	{
		 			Advertisement.Show();
		 			return;
				}
			   	else if(HZVideoAd.IsAvailable())
			   	{
		 			HZVideoAd.Show();
		 			return;
				}
				else if (Chartboost.hasRewardedVideo (CBLocation.Default))
				{
		 			ShowChartbosstVideo();
				}
			   	else if (Chartboost.hasInterstitial (CBLocation.Default))
			   	{
		 			ShowChartboostInterstitial();
				}
				PlayerPrefs.SetInt("AdsTime",0);
			}
			
			LoadAndRequestInterstitial();
		}	
	}

	/// <summary>
	/// Does not check RemoveAds, and it uses the named placement. The outcome of the ad is passed
	/// to HandleShowResult.
	/// </summary>
	public void UnityRewardedvideo()
	{
		if (Advertisement.IsReady(ZoneId))
		{
		    ShowOptions options = new ShowOptions();
		    options.resultCallback = HandleShowResult;
		    Advertisement.Show(ZoneId, options);            
		}
	}

	void HandleShowResult (ShowResult result)
	{
		if (result == ShowResult.Finished && MenuManager.coinsBool)
		{
			PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 50);
			MenuManager.coinsBool = false;
		}
	}

	public void HideBanner()
	{
		if(bannerView != null)
			bannerView.Hide();		
	}

	public void ShowBanner()
	{
		if(PlayerPrefs.GetInt("RemoveAds") == 0 && bannerView != null)
		{
			bannerView.Show();		
		}
	}
}
