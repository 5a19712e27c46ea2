/*
 * Runs the main menu scene. Start saves default values on first launch and picks the opening
 * panel. The button handlers only set the pnl string, along with ad, analytics or scene-load
 * calls, and Update applies that string every frame by turning one panel on and the other four
 * off. Update also keeps the UI in step with saved data: the coin label, the remove-ads button and
 * the video button, which is enabled only while an ad is ready. Starting a level saves its number
 * before loading scene index 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Analytics;
using Facebook.Unity;
using Firebase.Analytics;
using UnityEngine.Advertisements;

public class MenuManager : MonoBehaviour
{
	

    public GameObject MenuPnl, settingPnl, LoadingPnl, EscapePnl, LevelPnl;

    /// <summary>
    /// Names the panel that Update should show. It must exactly match a switch case, or Update
    /// leaves all panels as they are.
    /// </summary>
    string pnl;

    /// <summary>
    /// This is static, so the level chosen in playlevel is still set after the scene load.
    /// </summary>
    public static int LevelNo=0;
	
	void Start()
	{
        // First reads 0 only until the defaults below are saved, so these keys are reset once, not
        // on every visit to the menu.
        if (PlayerPrefs.GetInt("First", 0) == 0)
        {

            PlayerPrefs.SetInt("TotalCoins", 0);
            PlayerPrefs.SetInt("First", 1);

            PlayerPrefs.SetInt("TotalCash", 0);
            PlayerPrefs.SetInt("LevelNumber", 1);
            PlayerPrefs.SetInt("ToatalUnlockLevels", 1);
            PlayerPrefs.SetInt("RateUs", 0);
        }

        CoinsText.text = PlayerPrefs.GetInt("TotalCoins").ToString();

        // When GamePlay.NextButtonClicked is set on return, the level list opens instead of the
        // main menu.
        if (!GamePlay.NextButtonClicked)
        {
            pnl = "MenuPnl";
        }
        else if (GamePlay.NextButtonClicked)
        {
            pnl = "LevelPnl";
        }
    }
  
	
	void Update ()
	{
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            RemoveAdButton.gameObject.SetActive(false);
        }

        CoinsText.text = PlayerPrefs.GetInt("TotalCoins").ToString();
        // This is checked every frame, so the button turns clickable as soon as an ad is ready and
        // is disabled again when none is ready.
        if (Advertisement.IsReady()) {
            VideoButton.GetComponent<Button>().interactable = true;
            
        }
        else {
            VideoButton.GetComponent<Button>().interactable = false;
           
        }
		
		 // Each case turns on exactly one panel and turns off the rest. A new panel therefore
		 // needs a field, its own case and a line in every other case.
		 switch (pnl)
		                 	{
		                 		case "MenuPnl":
		                 					MenuPnl.gameObject.SetActive(true);
		                 					settingPnl.gameObject.SetActive(false);
		                 					LoadingPnl.gameObject.SetActive(false);
		                 					EscapePnl.gameObject.SetActive(false);
                                            LevelPnl.gameObject.SetActive(false);

                                            break;
		                 		case "settingPnl":
		                					MenuPnl.gameObject.SetActive(false);
		                					settingPnl.gameObject.SetActive(true);
		                 					LoadingPnl.gameObject.SetActive(false);
		                 					EscapePnl.gameObject.SetActive(false);
                                            LevelPnl.gameObject.SetActive(false);

                                            break;
		                 		case "LoadingPnl":
		                					MenuPnl.gameObject.SetActive(false);
		                					settingPnl.gameObject.SetActive(false);
		                 					LoadingPnl.gameObject.SetActive(true);
		                 					EscapePnl.gameObject.SetActive(false);
                                            LevelPnl.gameObject.SetActive(false);

                                            break;
		                 		case "EscapePnl":           
		                 					MenuPnl.gameObject.SetActive(false);
		                 					settingPnl.gameObject.SetActive(false);
		                 					LoadingPnl.gameObject.SetActive(false);
		                 					EscapePnl.gameObject.SetActive(true);
                                            LevelPnl.gameObject.SetActive(false);

                                            break;
                                case "LevelPnl":
                                    MenuPnl.gameObject.SetActive(false);
                                    settingPnl.gameObject.SetActive(false);
                                    LoadingPnl.gameObject.SetActive(false);
                                    EscapePnl.gameObject.SetActive(false);
                                    LevelPnl.gameObject.SetActive(true);

                                    break;
                    }
	}
	
	public void setting()
	{
		pnl ="settingPnl";
		AdsManager.Instance.ShowAdmobInterstitial();
	}

	
	public void play()
	{
		// Both assignments happen before the next Update, so only the level panel appears and the
		// loading panel is never shown from here.
		pnl ="LoadingPnl";
       
        pnl = "LevelPnl";

    }
	
	public void Exit()
	{
		pnl ="EscapePnl";
		AdsManager.Instance.PauseAndExitNoButtonFnWithoutChartboost();
	}

	
	public void rate()
	{

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
	}
	
	public void more()
	{

        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer");
    }
	public void Privacy()
	{

        Application.OpenURL("https://privacy.example/policy");
    }

    public void Back()
	{
		pnl ="MenuPnl";
		AdsManager.Instance.ShowAdmobInterstitial();
    }
	public void No()
	{
		AdsManager.Instance.PauseAndExitNoButtonFnWithoutChartboost();
		pnl ="MenuPnl";
	}
	


    
	public void yes()
	{
        Application.Quit();
		
	}

	public void playlevel(int levelNumber)

    {
        // timeScale carries over between scene loads, so setting it to 1 keeps the next scene from
        // starting frozen if it was left at 0.
        Time.timeScale = 1F;
        pnl = "LoadingPnl";


        AdsManager.Instance.ShowAdmobInterstitial();

        AdsManager.Instance.ShowAdmobInterstitial();
        PlayerPrefs.SetInt("LevelNumber", levelNumber);
        LevelNo = levelNumber;
        // Every level loads the same build index. Levels differ only by the saved LevelNumber and
        // the static LevelNo.
        Application.LoadLevel(2);
    }


    public void PlayButtonEvent()
	{
		EventSelectContent("User Start Playing Game", "Play Button Clicked");
	}
	public void EventSelectContent(string contentType,string id)
    {
    	// Logs Firebase's standard select_content event, with the two strings as content type and
    	// item id.
    	Firebase.Analytics.FirebaseAnalytics.LogEvent(
    				Firebase.Analytics.FirebaseAnalytics.EventSelectContent,
	    			new Parameter[]{
	    				new Parameter(Firebase.Analytics.FirebaseAnalytics.ParameterContentType,contentType),
	    				new Parameter(Firebase.Analytics.FirebaseAnalytics.ParameterItemId,id)		
	    			}
	    );
    }

    #region video

   
    public static bool coinsBool;
    public Text CoinsText;
    public GameObject VideoButton,RemoveAdButton;
    public void WatchVideo()
    {
        AdsManager.Instance.UnityRewardedvideo();
        coinsBool = true;
    }

    #endregion

    public void BuyPlayer()
    {
        Application.LoadLevel(3);
    }
}
