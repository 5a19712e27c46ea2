/*
 * Drives a three-character selection screen. The arrow methods step between characters one, two
 * and three. Each plays a named Animation clip and shows only the model, arrows, lock, buy button
 * and select button that fit the current character. Ownership is kept in PlayerPrefs as a "BuyN"
 * and an "IfBuyN" flag per character, and the coin balance as "TotalCoins". The buy methods spend
 * from that balance at 500, 1000 and 2000 coins, while Update re-reads it every frame so the
 * cached total and the on-screen text stay current.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

/// <summary>
/// Player selection.
/// </summary>
public class PlayerSelection : MonoBehaviour
{
    #region .......................................Public variables.......................................

    /// <summary>
    /// Character models indexed 0 to 2; the navigation and buy methods keep exactly one of them
    /// active, the one being viewed.
    /// </summary>
    public GameObject[] player;

    #endregion

    #region

    /// <summary>
    /// Clips are played by name ("p1,p2", "p2,p3", "p2top1", "p3top2"), so the clip names on this
    /// component must match those strings.
    /// </summary>
    public Animation animation;

    #endregion

    private int a;
    /// <summary>
    /// Cached copy of "TotalCoins", refreshed in Start and every frame in Update; the buy methods
    /// compare their prices against it.
    /// </summary>
    private int totalCoins;

    #region

    /// <summary>
    /// From what each method shows: ButtonN[0] appears on character one, ButtonN[1] and ButtonP[0]
    /// on character two, and ButtonP[1] on character three.
    /// </summary>
    public Button[] ButtonN;
    public Button[] ButtonP;
    public Text TotalCoinsText;

    /// <summary>
    /// One buy button per character, shown while that character is locked.
    /// </summary>
    public Button BuyP1;
    public Button BuyP2;
    public Button BuyP3;

    /// <summary>
    /// Shown after a purchase attempt; the buy methods hide Backb at the same time, and nothing in
    /// this class hides these panels again.
    /// </summary>
    public GameObject SuccessPanel;
    public GameObject SorryPanel;
    public GameObject Lock1;
    public GameObject Lock2;
    public GameObject Lock3;

    public Button Backb;
    private string Pnl;

    /// <summary>
    /// One select button per character, shown once that character is owned.
    /// </summary>
    public Button[] SelectButton;

    #endregion

    #region

    private PlayerTexture PlayerTextureScript;
    private MenuManager MenuManagerScript;

    #endregion

    #region

    /// <summary>
    /// Its Button becomes interactable only while an ad is ready, and Update re-checks this every
    /// frame.
    /// </summary>
    public GameObject VideoButton;

    #endregion

    void Start()
    {
        // Resets time to normal speed, so Animation clips and other time-scaled effects run even
        // if timeScale was left at another value.
        Time.timeScale = 1;

        #region .......................................Player Lock And Unlock State.......................................

        // Only character one is set up here because the screen opens on it; PlayerPrefs returns 0
        // for a missing key, so on a first launch it shows as locked.
        if (PlayerPrefs.GetInt("Buy1") == 1)
        {
            SelectButton[0].gameObject.SetActive(true);
        }
        else
        {
            BuyP1.gameObject.SetActive(true);
            Lock1.gameObject.SetActive(true);
        }

        #endregion

        MenuManagerScript = FindObjectOfType<MenuManager>();

        a = 0;

        PlayerTextureScript = FindObjectOfType<PlayerTexture>();
        Backb.gameObject.SetActive(true);

        totalCoins = PlayerPrefs.GetInt("TotalCoins");

        // The text shows the stored balance, which is read directly and not taken from totalCoins.
        TotalCoinsText.text = PlayerPrefs.GetInt("TotalCoins").ToString();
    }

    void Update()
    {
        // Polled every frame, so the button turns on as soon as an ad has loaded and off again
        // once none is ready.
        if (Advertisement.IsReady())
        {
            VideoButton.GetComponent<Button>().interactable = true;
        }
        else
        {
            VideoButton.GetComponent<Button>().interactable = false;
        }

        // Re-reading every frame lets both totalCoins and the label pick up any change to
        // "TotalCoins", such as a purchase made in this class.
        totalCoins = PlayerPrefs.GetInt("TotalCoins");
        TotalCoinsText.text = PlayerPrefs.GetInt("TotalCoins").ToString();
    }

    #region .......................................Arrow Button Click.......................................

    /// <summary>
    /// Moves from character one to two; only the arrows ButtonN[1] and ButtonP[0] stay visible.
    /// </summary>
    public void Next1()
    {
        animation.Play("p1,p2");

        ButtonN[1].gameObject.SetActive(true);
        ButtonN[0].gameObject.SetActive(false);

        ButtonP[0].gameObject.SetActive(true);
        ButtonP[1].gameObject.SetActive(false);

        #region .......................................Second Player Unlock Or Lock State.......................................

        // The locked view depends on the purchase record "IfBuy2", which defaults to 0 when it has
        // never been written.
        if (PlayerPrefs.GetInt("IfBuy2", 0) == 0)
        {
            BuyP1.gameObject.SetActive(false);
            BuyP2.gameObject.SetActive(true);
            BuyP3.gameObject.SetActive(false);

            #region .......................................Lock Section.......................................
            
            Lock1.gameObject.SetActive(false);

            player[0].gameObject.SetActive(false);
            player[1].gameObject.SetActive(true);
            player[2].gameObject.SetActive(false);

            Lock2.gameObject.SetActive(true);
            Lock3.gameObject.SetActive(false);

            SelectButton[0].gameObject.SetActive(false);
            SelectButton[1].gameObject.SetActive(false);
            SelectButton[2].gameObject.SetActive(false);

            #endregion
        }

        // Runs after the locked check and overrides it when "Buy2" is set, replacing the lock and
        // buy button with the select button.
        if (PlayerPrefs.GetInt("Buy2") == 1)
        {
            SelectButton[0].gameObject.SetActive(false);
            SelectButton[1].gameObject.SetActive(true);
            SelectButton[2].gameObject.SetActive(false);

            player[0].gameObject.SetActive(false);
            player[1].gameObject.SetActive(true);
            player[2].gameObject.SetActive(false);

            BuyP1.gameObject.SetActive(false);
            BuyP2.gameObject.SetActive(false);

            Lock1.gameObject.SetActive(false);
            Lock2.gameObject.SetActive(false);
        }

        #endregion
    }

    /// <summary>
    /// Moves from character two to three; both next arrows are hidden, so ButtonP[1] is the only
    /// way back.
    /// </summary>
    public void Next2()
    {
        animation.Play("p2,p3");

        ButtonN[1].gameObject.SetActive(false);
        ButtonN[0].gameObject.SetActive(false);

        ButtonP[0].gameObject.SetActive(false);
        ButtonP[1].gameObject.SetActive(true);

        player[0].gameObject.SetActive(true);
        player[1].gameObject.SetActive(false);
        player[2].gameObject.SetActive(false);

        #region .......................................Third Player Unlock Or Lock State.......................................

        // When "IfBuy3" is 0, every select button is hidden and the view switches to player[2]
        // behind Lock3 and BuyP3.
        if (PlayerPrefs.GetInt("IfBuy3", 0) == 0)
        {
            BuyP1.gameObject.SetActive(false);
            BuyP2.gameObject.SetActive(false);
            BuyP3.gameObject.SetActive(true);

            Lock1.gameObject.SetActive(false);
            Lock2.gameObject.SetActive(false);
            Lock3.gameObject.SetActive(true);

            SelectButton[0].gameObject.SetActive(false);
            SelectButton[1].gameObject.SetActive(false);
            SelectButton[2].gameObject.SetActive(false);

            player[0].gameObject.SetActive(false);
            player[1].gameObject.SetActive(false);
            player[2].gameObject.SetActive(true);
        }

        // An owned third character gets its select button in place of the lock and buy button.
        if (PlayerPrefs.GetInt("Buy3") == 1)
        {
            SelectButton[0].gameObject.SetActive(false);
            SelectButton[1].gameObject.SetActive(false);
            SelectButton[2].gameObject.SetActive(true);

            player[0].gameObject.SetActive(false);
            player[1].gameObject.SetActive(false);
            player[2].gameObject.SetActive(true);

            BuyP2.gameObject.SetActive(false);
            BuyP3.gameObject.SetActive(false);

            Lock2.gameObject.SetActive(false);
            Lock3.gameObject.SetActive(false);
        }

        #endregion
    }

    /// <summary>
    /// Returns from character two to one, leaving only ButtonN[0] visible.
    /// </summary>
    public void previous1()
    {
        animation.Play("p2top1");

        ButtonN[1].gameObject.SetActive(false);
        ButtonN[0].gameObject.SetActive(true);

        ButtonP[0].gameObject.SetActive(false);
        ButtonP[1].gameObject.SetActive(false);

        #region .......................................First Player Unlock Or Lock State.......................................

        if (PlayerPrefs.GetInt("IfBuy1", 0) == 0)
        {
            BuyP1.gameObject.SetActive(true);
            BuyP2.gameObject.SetActive(false);
            BuyP3.gameObject.SetActive(false);

            Lock1.gameObject.SetActive(true);
            Lock2.gameObject.SetActive(false);
            Lock3.gameObject.SetActive(false);

            player[0].gameObject.SetActive(true);
            player[1].gameObject.SetActive(false);
            player[2].gameObject.SetActive(false);

            SelectButton[0].gameObject.SetActive(false);
            SelectButton[1].gameObject.SetActive(false);
            SelectButton[2].gameObject.SetActive(false);
        }

        // The owned view hides every buy button and lock, not just the ones for character one.
        if (PlayerPrefs.GetInt("Buy1") == 1)
        {
            SelectButton[0].gameObject.SetActive(true);
            SelectButton[1].gameObject.SetActive(false);
            SelectButton[2].gameObject.SetActive(false);

            player[0].gameObject.SetActive(true);
            player[1].gameObject.SetActive(false);
            player[2].gameObject.SetActive(false);

            BuyP1.gameObject.SetActive(false);
            BuyP2.gameObject.SetActive(false);
            BuyP3.gameObject.SetActive(false);

            Lock1.gameObject.SetActive(false);
            Lock2.gameObject.SetActive(false);
            Lock3.gameObject.SetActive(false);
        }

        #endregion
    }

    /// <summary>
    /// Returns from character three to two with the same two checks as Next1, in the same order, so
    /// "Buy2" wins over "IfBuy2".
    /// </summary>
    public void previous2()
    {
        animation.Play("p3top2");

        player[0].gameObject.SetActive(false);
        player[1].gameObject.SetActive(true);
        player[2].gameObject.SetActive(false);

        ButtonN[1].gameObject.SetActive(true);
        ButtonN[0].gameObject.SetActive(false);

        ButtonP[0].gameObject.SetActive(true);
        ButtonP[1].gameObject.SetActive(false);

        #region .......................................Second Player Unlock Or Lock State.......................................

        if (PlayerPrefs.GetInt("IfBuy2", 0) == 0)
        {
            player[0].gameObject.SetActive(false);
            player[1].gameObject.SetActive(true);
            player[2].gameObject.SetActive(false);

            BuyP1.gameObject.SetActive(false);
            BuyP2.gameObject.SetActive(true);
            BuyP3.gameObject.SetActive(false);

            Lock1.gameObject.SetActive(false);
            Lock2.gameObject.SetActive(true);
            Lock3.gameObject.SetActive(false);

            SelectButton[0].gameObject.SetActive(false);
            SelectButton[1].gameObject.SetActive(false);
            SelectButton[2].gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Buy2") == 1)
        {
            SelectButton[0].gameObject.SetActive(false);
            SelectButton[1].gameObject.SetActive(true);
            SelectButton[2].gameObject.SetActive(false);

            player[0].gameObject.SetActive(false);
            player[1].gameObject.SetActive(true);
            player[2].gameObject.SetActive(false);

            BuyP2.gameObject.SetActive(false);
            BuyP1.gameObject.SetActive(false);
            BuyP3.gameObject.SetActive(false);

            Lock2.gameObject.SetActive(false);
            Lock1.gameObject.SetActive(false);
            Lock3.gameObject.SetActive(false);
        }

        #endregion
    }

    #endregion

    public void Back()
    {
        // Clears the static GamePlay flag before leaving, then loads the scene at build index 1.
        GamePlay.NextButtonClicked = false;
        Application.LoadLevel(1);
    }

    #region .......................................Buy Player.......................................

    public void BuyPlayer1()
    {
        // Price 500. With totalCoins at 1200 the purchase goes through and the stored balance
        // becomes 700; with totalCoins at 300 the SorryPanel is shown and nothing is deducted.
        if (totalCoins >= 500)
        {
            // Deducts from the stored balance and not from totalCoins; totalCoins catches up on the
            // next Update.
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 500);

            SuccessPanel.gameObject.SetActive(true);

            Backb.gameObject.SetActive(false);

            Lock1.gameObject.SetActive(false);

            BuyP1.gameObject.SetActive(false);

            // Both keys are written: "Buy1" is read by Start and previous1 for the owned view, and
            // "IfBuy1" by previous1 for the locked view.
            PlayerPrefs.SetInt("Buy1", 1);
            PlayerPrefs.SetInt("IfBuy1", 1);

            // Always true at this point because the key was written just above, so the select
            // button and player[0] are shown right away.
            if (PlayerPrefs.GetInt("Buy1") == 1)
            {
                SelectButton[0].gameObject.SetActive(true);

                player[0].gameObject.SetActive(true);
                player[1].gameObject.SetActive(false);
                player[2].gameObject.SetActive(false);
            }
        }
        else
        {
            SorryPanel.gameObject.SetActive(true);

            Backb.gameObject.SetActive(false);
        }
    }

    public void BuyPlayer2()
    {
        // Price 1000. With totalCoins at 1200 the stored balance drops to 200; with totalCoins at
        // 999 only the SorryPanel appears.
        if (totalCoins >= 1000)
        {
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 1000);

            SuccessPanel.gameObject.SetActive(true);

            Backb.gameObject.SetActive(false);

            Lock2.gameObject.SetActive(false);

            BuyP2.gameObject.SetActive(false);

            PlayerPrefs.SetInt("Buy2", 1);
            PlayerPrefs.SetInt("IfBuy2", 1);

            if (PlayerPrefs.GetInt("Buy2") == 1)
            {
                SelectButton[1].gameObject.SetActive(true);

                player[0].gameObject.SetActive(false);
                player[1].gameObject.SetActive(true);
                player[2].gameObject.SetActive(false);
            }
        }
        else
        {
            SorryPanel.gameObject.SetActive(true);

            Backb.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Price 2000, the highest. With totalCoins at 1200 this fails and shows the SorryPanel, while
    /// BuyPlayer2 would succeed on the same balance.
    /// </summary>
    public void BuyPlayer3()
    {
        if (totalCoins >= 2000)
        {
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 2000);

            SuccessPanel.gameObject.SetActive(true);

            Backb.gameObject.SetActive(false);

            Lock3.gameObject.SetActive(false);

            BuyP3.gameObject.SetActive(false);

            PlayerPrefs.SetInt("Buy3", 1);
            PlayerPrefs.SetInt("IfBuy3", 1);

            if (PlayerPrefs.GetInt("Buy3") == 1)
            {
                SelectButton[2].gameObject.SetActive(true);

                player[0].gameObject.SetActive(false);
                player[1].gameObject.SetActive(false);
                player[2].gameObject.SetActive(true);
            }
        }
        else
        {
            SorryPanel.gameObject.SetActive(true);

            Backb.gameObject.SetActive(false);
        }
    }

    #endregion

    #region .......................................Select Player.......................................

    /// <summary>
    /// Writes the same "Buy1" key that marks ownership; it reads no coins and checks no other key.
    /// "SelectedPlayer" records the choice, which PlayerTexture puts on the player.
    /// </summary>
    public void select1()
    {
        PlayerPrefs.SetInt("Buy1", 1);
        PlayerPrefs.SetInt("SelectedPlayer", 1);
    }

    public void select2()
    {
        PlayerPrefs.SetInt("Buy2", 1);
        PlayerPrefs.SetInt("SelectedPlayer", 2);
    }

    public void select3()
    {
        PlayerPrefs.SetInt("Buy3", 1);
        PlayerPrefs.SetInt("SelectedPlayer", 3);
    }

    #endregion

    #region .......................................Watch Video Button.......................................

    public void WatchVideo()
    {
        // Asks the AdsManager singleton for a rewarded video, then raises the static
        // MenuManager.coinsBool flag as soon as that call returns.
        AdsManager.Instance.UnityRewardedvideo();

        MenuManager.coinsBool = true;
    }

    #endregion
}
