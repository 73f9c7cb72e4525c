/*
 * Builds the main menu in the stub engine by creating named game objects and wiring their
 * components into the fields of MenuManager and of the shop, accept, complete and friend-help
 * window scripts. The constructor first clears the engine and then only creates objects, so their
 * scripts get Awake and Start on the first frame that Play runs. Click drives the scene from
 * outside by finding an active object by name or path and clicking its tk2dUIItem, so the names
 * given here are what a host types. Window and Buffs build repeated parts through the Child and
 * Add helpers.
 */
using UnityEngine;

/// <summary>
/// The main menu scene as the engine would load it, built from the game's own scripts.
/// </summary>
public class MenuScene
{
    public MenuManager menu;

    public MenuScene()
    {
        // Clears the shared scene, the coroutines, the pressed keys and the PlayerPrefs held in
        // memory, so a second MenuScene does not find objects left by the first.
        Engine.Reset();
        GameObject manager = new GameObject("Manager");
        manager.AddComponent<AudioSource>();
        // SoundManager's Awake runs on the first played frame and picks up this AudioSource, and
        // the one clip named menu is the only name PlayBackgroundSequence can find.
        manager.AddComponent<SoundManager>().backgroundSequences = new[] { new AudioClip { name = "menu" } };
        menu = manager.AddComponent<MenuManager>();
        menu.curtain = Add<tk2dSprite>("Curtain", null);
        menu.curtain.color = new Color(1f, 1f, 1f, 0f);
        menu.curtain.gameObject.AddComponent<BoxCollider>().enabled = false;
        menu.shop = Add<tk2dUIItem>("Shop", null);
        menu.purse = Add<tk2dUIItem>("Purse", null);
        menu.soundOnOff = Add<tk2dUIItem>("Sound", null);
        Add<tk2dSlicedSprite>("SoundIcon", menu.soundOnOff.gameObject);
        menu.Achievements = Add<tk2dUIItem>("Achievements", null);
        menu.LeaderBoard = Add<tk2dUIItem>("LeaderBoard", null);
        menu.FreeGems = Add<tk2dUIItem>("FreeGems", null);
        menu.ChartboostButton = Add<tk2dUIItem>("Chartboost", null);
        menu.moneyCount = Add<tk2dTextMesh>("Money", null);
        menu.gemCount = Add<tk2dTextMesh>("Gems", null);
        menu.talentPointCount = Add<tk2dTextMesh>("TalentPoints", null);
        menu.levelCount = Add<tk2dTextMesh>("Level", null);

        // Window fills slot i with its close button, so the array must exist before the five
        // Window calls below, which use indices 0 to 4.
        menu.close = new tk2dUIItem[5];
        menu.shopWindow = Window("ShopWindow", 0);
        menu.acceptWindow = Window("AcceptWindow", 1);
        menu.beginWindow = Window("BeginPlayWindow", 2);
        menu.completeWindow = Window("CompleteWindow", 3);
        menu.friendsHeplWindow = Window("FriendsHelpWindow", 4);
        menu.acceptManager = menu.acceptWindow.AddComponent<AcceptWindowManager>();
        menu.acceptManager.levelName = Add<tk2dTextMesh>("LevelName", menu.acceptWindow);
        menu.completeWindow.AddComponent<CompleteWindowManager>();
        menu.friendsHeplWindow.AddComponent<FriendsHelpWindowManager>().friendText = Add<tk2dTextMesh>("FriendId", menu.friendsHeplWindow);

        // Prefabs lie under an inactive object, so the scene does not play them.
        GameObject prefabs = new GameObject("Prefabs");
        // Find and FindObjectsOfType check activeInHierarchy, so nothing below this object can be
        // clicked or is printed by the host.
        prefabs.SetActive(false);
        GameObject buffItem = Add<tk2dUIItem>("BuffItem", prefabs).gameObject;
        Add<tk2dSlicedSprite>("BuffIcon", buffItem);
        GameObject packItem = Add<tk2dUIItem>("PackItem", prefabs).gameObject;
        Add<tk2dSprite>("PackIcon", packItem);
        Add<tk2dTextMesh>("Amount", packItem);

        GameObject shopWindow = menu.shopWindow;
        // This is set before the Buffs calls below, because they copy menu.shopManager into each
        // buff list.
        menu.shopManager = shopWindow.AddComponent<ShopWindowManagerVol2>();
        menu.shopManager.moneyContent = Child("MoneyTab", shopWindow);
        menu.shopManager.weaponContent = Child("WeaponTab", shopWindow);
        GameObject personal = menu.shopManager.personalContent = Child("PersonalTab", shopWindow);
        // Shares the money tab's object with shopManager, so switching tabs also hides or shows
        // the pack description, image and buy button.
        ShopWindowManagerMoney money = shopWindow.AddComponent<ShopWindowManagerMoney>();
        money.moneyPref = packItem;
        money.moneyContent = menu.shopManager.moneyContent;
        money.diskrtiption = Add<tk2dTextMesh>("PackDescription", money.moneyContent);
        money.image = Add<tk2dSprite>("PackImage", money.moneyContent);
        money.buy = Add<tk2dUIItem>("BuyPack", money.moneyContent);
        // An empty prefix gives the personal tab plain names such as Buffs, BuffName and BuyBuff.
        Buffs(shopWindow, personal, "", buffItem);
        ShopWindowManagerAmmAndMedecine personalShop = shopWindow.AddComponent<ShopWindowManagerAmmAndMedecine>();
        personalShop.purceGemCount = menu.gemCount;
        personalShop.purceMoneyCount = menu.moneyCount;
        personalShop.ammCount = Add<tk2dTextMesh>("AmmCount", personal);
        personalShop.medecineCount = Add<tk2dTextMesh>("MedecineCount", personal);
        personalShop.bagSize = Add<tk2dTextMesh>("BagSize", personal);
        personalShop.ammBuy = Add<tk2dUIItem>("BuyAmm", personal);
        personalShop.medecineBuy = Add<tk2dUIItem>("BuyMedecine", personal);
        personalShop.AmmCost = 500;
        personalShop.MedecineCost = 5;

        Buffs(menu.beginWindow, menu.beginWindow, "Begin", buffItem);
        ModelSpin model = Add<ModelSpin>("Model", menu.beginWindow);
        model.left = Add<tk2dUIItem>("SpinLeft", menu.beginWindow);
        model.rigth = Add<tk2dUIItem>("SpinRight", menu.beginWindow);
        menu.modelInBeginWindow = model.gameObject;

        Add<tk2dUIItem>("Facebook", null).gameObject.AddComponent<OpenFacebokPage>();
        Add<tk2dUIItem>("Twitter", null).gameObject.AddComponent<OpenTwitPage>();
        // Friend1 and Friend2 get ids 101 and 102.
        for (int i = 1; i <= 2; i++)
        {
            GameObject friend = Add<tk2dUIItem>("Friend" + i, null).gameObject;
            friend.AddComponent<FacebookFriendView>().friendId = 100 + i;
            friend.AddComponent<OpenHelpWindow>();
        }
    }

    public void Play(int frames)
    {
        // In the stub engine each frame is a fixed 0.05 seconds, so Play(60) moves coroutine waits
        // on by 3 seconds.
        for (int i = 0; i < frames; i++)
        {
            Engine.PlayFrame();
        }
    }

    /// <summary>
    /// Clicks the tk2dUIItem of the object with this name or path; false when there is none.
    /// </summary>
    public bool Click(string name)
    {
        // Find sees only active objects, and a name with slashes must match the object and then
        // its parents, so content in a deactivated shop tab cannot be clicked.
        GameObject target = GameObject.Find(name);
        tk2dUIItem item = target == null ? null : target.GetComponent<tk2dUIItem>();
        item?.Click();
        return item != null;
    }

    /// <summary>
    /// A window starts off screen, to the left at half scale, as MenuManager hides it.
    /// </summary>
    GameObject Window(string name, int i)
    {
        GameObject window = new GameObject(name);
        // The host prints a window as on screen only when its x is greater than -100, so this
        // starting place counts as off screen.
        window.transform.localPosition = new Vector3(-100f, 0f, 0f);
        window.transform.localScale = Vector3.one * 0.5f;
        // Each close button is named Close plus the window name, for example CloseShopWindow.
        menu.close[i] = Add<tk2dUIItem>("Close" + name, window);
        return window;
    }

    /// <summary>
    /// A buff list whose items lie in an object named prefix + "Buffs", so "BeginBuffs/buff_1" is
    /// an item of the begin window.
    /// </summary>
    void Buffs(GameObject window, GameObject content, string prefix, GameObject buffItem)
    {
        ShopWindowManagerBuffs buffs = window.AddComponent<ShopWindowManagerBuffs>();
        buffs.purceGemCount = menu.gemCount;
        buffs.purceMoneyCount = menu.moneyCount;
        buffs.shopManager = menu.shopManager;
        buffs.buffPref = buffItem;
        buffs.buffsContent = Child(prefix + "Buffs", content);
        buffs.buffName = Add<tk2dTextMesh>(prefix + "BuffName", content);
        buffs.diskription = Add<tk2dTextMesh>(prefix + "BuffDescription", content);
        buffs.price = Add<tk2dTextMesh>(prefix + "BuffPrice", content);
        Add<tk2dSprite>(prefix + "PriceIcon", buffs.price.gameObject);
        buffs.image = Add<tk2dSprite>(prefix + "BuffImage", content);
        buffs.buy = Add<tk2dUIItem>(prefix + "BuyBuff", content);
    }

    static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        if (parent != null)
        {
            child.transform.parent = parent.transform;
        }
        return child;
    }

    static T Add<T>(string name, GameObject parent) where T : Component, new()
    {
        // The component is made on a new object of that name, and callers reach the object through
        // its gameObject.
        return Child(name, parent).AddComponent<T>();
    }
}
