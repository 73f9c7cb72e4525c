/*
 * Drives the main menu: it wires the menu buttons to popup windows and to leaderboard,
 * achievement, offer and ad calls, animates the money and gem counters toward the player's stored
 * totals, and quits on Escape while no popup is counted as open. Popups open through ShowWindow,
 * which slides and scales them in with coTweenTransformTo, raises _windowOpened and enables the
 * curtain collider. HideCurrentWindow saves the player, closes currentWindow through HideWindow
 * and may chain into the shop. currentWindow, acceptWindowOpened and beginWindowOpened together
 * decide which window a close button acts on, and closing the shop or begin window hands
 * currentWindow back to the accept or begin window.
 */
using UnityEngine;
using System.Collections;
using Assets.Scripts.Social;

public class MenuManager : MonoBehaviour
{
    #region Vars
    public GameObject modelInBeginWindow;
    public tk2dUIItem Achievements;
    public tk2dUIItem LeaderBoard;
    public tk2dUIItem FreeGems;
    public tk2dUIItem shop;
    public tk2dSprite curtain;
    public tk2dUIItem[] close;
    public GameObject shopWindow;
    public GameObject acceptWindow;
    public GameObject beginWindow;
    public GameObject completeWindow;
    public GameObject friendsHeplWindow;

    public tk2dTextMesh moneyCount;
    public tk2dTextMesh gemCount;
    public tk2dTextMesh talentPointCount;
    public tk2dTextMesh levelCount;

    public tk2dUIItem soundOnOff;
    public tk2dUIItem purse;
    public tk2dUIItem ChartboostButton;

    public ShopWindowManagerVol2 shopManager;
    public AcceptWindowManager acceptManager;


    /// <summary>
    /// Window that the shared close buttons hide; HideWindow repoints it to the accept or begin
    /// window when the shop or begin window closes.
    /// </summary>
    GameObject currentWindow;
    bool acceptWindowOpened;
    bool beginWindowOpened;

    int addMoney;
    int addGem;
    int curentMoney;
    int curentGem;
    /// <summary>
    /// Count of shown popups: raised by ShowWindow and ShowComplete, lowered by HideWindow; Escape
    /// quits only while it is zero or below.
    /// </summary>
    int _windowOpened=0;
    #endregion
    // Use this for initialization
    void Start()
    {
        // Every close button runs the same handler, which hides whatever currentWindow is at that
        // moment.
        for (int j = 0; j < close.Length; j++)
        {
            close[j].OnClick += HideCurrentWindow;
        }
        shop.OnClick += ShowShop;
        purse.OnClick += ShowShopMoney;
        // ShowComplete places its window directly, without ShowWindow, and raises _windowOpened
        // itself.
        if (TemporaryInformation.SharedInformation.CompleteWindowShow)
        {
            ShowComplete();
        }
        UpdateSoundSprite();
        soundOnOff.OnClick += OnSoundClick;
        Achievements.OnClick += ShowAchievements;
        LeaderBoard.OnClick += ShowLeaderBoadr;

        FreeGems.OnClick += ShowOffers;
        // The displayed totals start at the stored values, so the counters do not count up when
        // the menu opens.
        curentGem = PlayerInformation.SharedInformation.Gem;
        curentMoney = PlayerInformation.SharedInformation.Money;
        SoundManager.SharedManager.PlayBackgroundSequence("menu");
        // The ad button is optional and is wired only when assigned.
        if (ChartboostButton != null)
        {
            ChartboostButton.OnClick += (() =>
            {
                Chartboost.CBBinding.showInterstitial(string.Empty);
            });
        }
    }


    // Update is called once per frame
    void Update()
    {

        #region moneyUP
        // Moves the shown money one step per frame, with a step that grows with the gap but is
        // never larger than it, so the count never overshoots. Example: a gap of 12000 steps by
        // 5000, then 5000, then 1000 at a gap of 2000, then ten steps of 100. Falling totals use
        // the same steps, plus a 10000 step when the gap is below -10000.
        if (curentMoney != PlayerInformation.SharedInformation.Money)
        {
            addMoney = PlayerInformation.SharedInformation.Money - curentMoney;
            int plus = 1;
            if (addMoney > 0)
            {
                if (addMoney > 50)
                {
                    plus = 50;
                }
                if (addMoney > 100)
                {
                    plus = 100;
                }
                if (addMoney > 1000)
                {
                    plus = 1000;
                }
                if (addMoney > 5000)
                {
                    plus = 5000;
                }
                curentMoney += plus;
            }
            else
            {
                if (addMoney < -50)
                {
                    plus = 50;
                }
                if (addMoney < -100)
                {
                    plus = 100;
                }
                if (addMoney < -1000)
                {
                    plus = 1000;
                }
                if (addMoney < -5000)
                {
                    plus = 5000;
                }
                if (addMoney < -10000)
                {
                    plus = 10000;
                }
                curentMoney -= plus;
            }


        }
        #endregion
        #region GemUp
        // Gems use steps of 1, 10 when the gap exceeds 10, and 20 when it exceeds 20; a gain of 25
        // shows as +20 and then five +1 steps.
        if (curentGem != PlayerInformation.SharedInformation.Gem)
        {
            addGem = PlayerInformation.SharedInformation.Gem - curentGem;
            int plus = 1;
            if (addGem > 0)
            {
                if (addGem > 10)
                {
                    plus = 10;
                }
                if (addGem > 20)
                {
                    plus = 20;
                }
                curentGem += plus;
            }
            else
            {

                if (addGem < -10)
                {
                    plus = 10;
                }
                if (addGem < -20)
                {
                    plus = 20;
                }
                curentGem -= plus;
            }


        }
        #endregion
        moneyCount.text = curentMoney.ToString();
        gemCount.text = curentGem.ToString();
        talentPointCount.text = PlayerInformation.SharedInformation.TalentsPoints.ToString();
        levelCount.text = PlayerInformation.SharedInformation.Level.ToString();
        // The font scale follows the stored Money, not the animated value, and shrinks as the
        // total passes 9999, 99999 and 999999.
        if (PlayerInformation.SharedInformation.Money > 999999)
        {
            moneyCount.scale = new Vector3(0.28f, 0.35f, 1f);
        }
        else if (PlayerInformation.SharedInformation.Money > 99999)
        {
            moneyCount.scale = new Vector3(0.30f, 0.35f, 1f);
        }
        else if (PlayerInformation.SharedInformation.Money > 9999)
        {
            moneyCount.scale = new Vector3(0.40f, 0.40f, 1f);
        }
        else
        {
            moneyCount.scale = new Vector3(0.45f, 0.45f, 1f);
        }
        if (Input.GetKeyDown(KeyCode.Escape) && _windowOpened<=0)
        {
            Application.Quit();
        }
    }

    void ShowLeaderBoadr()
    {
        SocialHelper.ShowLeaderboardUI(true);
        Debug.Log("ShowLeaderBoard");
    }
    void ShowAchievements()
    {
        SocialHelper.ShowAchievementUI(true);
        Debug.Log("ShowAchievements");
    }
    void ShowOffers()
    {
        Debug.Log("ShowTapjoy");
        TapjoyPlugin.ShowOffers();
    }



  

    void OnSoundClick()
    {
        SoundManager.SharedManager.isMute = !SoundManager.SharedManager.isMute;
        UpdateSoundSprite();
    }
    #region ShowWindow
    /// <summary>
    /// Every Show method sets the curtain to 0.8 alpha and sets currentWindow before animating; the
    /// z passed to ShowWindow is the window's final depth, -20 for the shop.
    /// </summary>
    public void ShowShop()
    {
        curtain.color = new Color(1f, 1f, 1f, 0.8f);
        currentWindow = shopWindow;
        ShowWindow(shopWindow,-20);


    }

    public void ShowAccept(LevelInformation info)
    {
        // The flag lets HideWindow return to this window when a shop opened over it is closed.
        acceptWindowOpened = true;
        curtain.color = new Color(1f, 1f, 1f, 0.8f);
        currentWindow = acceptWindow;
        // The content is filled from info before the slide-in starts.
        acceptManager.ShowLevelAcceptWindow(info);
        ShowWindow(acceptWindow, 15);
    }

    public void ShowBegin()
    {
        // Places the preview model at the same spot HideWindow restores after a shop closes over
        // the begin window.
        modelInBeginWindow.transform.localPosition = new Vector3(4, -7, -30.7f);
        beginWindowOpened = true;
        curtain.color = new Color(1f, 1f, 1f, 0.8f);
        currentWindow = beginWindow;
        ShowWindow(beginWindow, 10);
    }

    public void ShowComplete()
    {
        curtain.color = new Color(1f, 1f, 1f, 0.8f);
        currentWindow = completeWindow;
        completeWindow.transform.localPosition = new Vector3(0f, 0f, -26f);
        _windowOpened++;

    }

    void ShowShopMoney()
    {
        // Moves the model to z -3000.7 in world space; it returns only when the shop closes while
        // beginWindowOpened is set.
        modelInBeginWindow.transform.position = new Vector3(4, -7, -3000.7f);
        shopManager.SelectMoneyType();
        ShowShop();
    }

    public void ShowShopAndWeapon(tk2dUIItem weapon)
    {

        // The weapon tab and item are chosen before the shop animates in.
        shopManager.SelectWeaponType();
        shopManager.SelectedWeapon(weapon);
        ShowShop();
    }

    public void ShowFriendHelp(long id)
    {
        Debug.Log("showFriends");
        // The helper window fills itself for the given id before it slides in at depth -50.
        friendsHeplWindow.GetComponent<FriendsHelpWindowManager>().UpdateComtent(id);
        curtain.color = new Color(1f, 1f, 1f, 0.8f);
        currentWindow = friendsHeplWindow;
        ShowWindow(friendsHeplWindow, -50);
    }
    #endregion

    public void HideCurrentWindow()
    {
        // Player data is saved on every close, before the window animates out.
        PlayerInformation.SharedInformation.Save(true);
        Debug.Log("Save");
        HideWindow(currentWindow);
        Debug.Log(currentWindow.ToString() + completeWindow.ToString());
        // The windows are matched by their string form, not by reference.
        if (currentWindow.ToString().Equals(completeWindow.ToString()))
        {
            // After the complete window closes, the shop opens unless CompleteWindowManager
            // reports a level up; in that case the curtain is dimmed again because HideWindow has
            // just cleared it.
            if (!completeWindow.GetComponent<CompleteWindowManager>().levelUp)
            {
                ShowShop();
            }
            else
            {
                curtain.color = new Color(1f, 1f, 1f, 0.8f);
            }
        }
    }
    /// <summary>
    /// Eases local position, scale and z rotation to the targets over time seconds with a sine
    /// ease-out. At 0.25 s of 0.5 s, nt = sin(π/4) ≈ 0.71, so the transform is 71% of the way
    /// there. The x and y rotation keep their starting values.
    /// </summary>
    private IEnumerator coTweenTransformTo(Transform transform, float time, Vector3 toPos, Vector3 toScale, float toRotation)
    {

        Vector3 fromPos = transform.localPosition;
        Vector3 fromScale = transform.localScale;
        Vector3 euler = transform.localEulerAngles;
        float fromRotation = euler.z;

        float t = 0;
        while (t < time)
        {
            float nt = Mathf.Clamp01(t / time);

            nt = Mathf.Sin(nt * Mathf.PI * 0.5f);
            transform.localPosition = Vector3.Lerp(fromPos, toPos, nt);
            transform.localScale = Vector3.Lerp(fromScale, toScale, nt);

            euler.z = Mathf.Lerp(fromRotation, toRotation, nt);
            transform.localEulerAngles = euler;

            yield return 0;
            // Time advances only after the yield, so the first frame applies the starting pose
            // with nt = 0.
            t += tk2dUITime.deltaTime;
        }

        // The loop ends before nt reaches 1, so the exact targets are written here.
        euler.z = toRotation;
        transform.localPosition = toPos;
        transform.localScale = toScale;
        transform.localEulerAngles = euler;




    }
    void ShowWindow(GameObject window, int z)
    {
        // The curtain collider stays on while a popup is up; each window starts at x -100, at half
        // size and unrotated, then moves to (0, 0, z) in 0.5 s.
        curtain.GetComponent<BoxCollider>().enabled = true;
        Transform transform = window.transform;
        transform.localPosition = new Vector3(-100, 0, 0);
        transform.localScale = Vector3.one * 0.5f;

        transform.localEulerAngles = new Vector3(0, 0, 0);
        StartCoroutine(coTweenTransformTo(transform, 0.5f, new Vector3(0, 0, z), Vector3.one, 0));
        _windowOpened++;

    }
    void HideWindow(GameObject window)
    {
        // The counter drops and the curtain collider is disabled on every hide, even when
        // currentWindow is handed to another window.
        _windowOpened--;
        if (_windowOpened<=0)
        {
            Debug.Log("Can exit");
        }
        curtain.GetComponent<BoxCollider>().enabled = false;
        bool ignore = false;
        // Closing the begin window keeps the curtain and points currentWindow at the accept
        // window, so the next close hides that window.
        if (window.name == beginWindow.name)
        {
            ignore = true;
            beginWindowOpened = false;
            currentWindow = acceptWindow;
        }
        // A shop closed while the accept or begin flag is set keeps the curtain and returns
        // currentWindow to that window; if both flags are set, the begin check runs last and wins.
        if (window.name == shopWindow.name && acceptWindowOpened)
        {
            currentWindow = acceptWindow;
            ignore = true;
        }
        if (window.name == shopWindow.name && beginWindowOpened)
        {
            currentWindow = beginWindow;
            ignore = true;
            modelInBeginWindow.transform.localPosition = new Vector3(4, -7, -30.7f);
        }
        if (window.name == acceptWindow.name)
        {
            acceptWindowOpened = false;
        }
        if (!ignore)
        {
            // The curtain becomes fully transparent only when no window was handed back.
            curtain.color = new Color(1f, 1f, 1f, 0f);
        }
        Transform transform = window.transform;

        // The window tweens back to the x -100, half-size pose that ShowWindow starts from.
        StartCoroutine(coTweenTransformTo(transform, 0.5f, new Vector3(-100, 0, 0), Vector3.one * 0.5f, 0));

    }

    void UpdateSoundSprite()
    {
        // The icon is left unchanged when no SoundManager exists.
        if (SoundManager.SharedManager != null)
        {
            if (SoundManager.SharedManager.isMute)
            {
                soundOnOff.GetComponentInChildren<tk2dSlicedSprite>().SetSprite("sound-off");
            }
            else
            {
                soundOnOff.GetComponentInChildren<tk2dSlicedSprite>().SetSprite("sound-on");
            }
        }
    }
}
