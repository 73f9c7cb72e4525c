using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the example's scene as the example does. The engine and the singletons are shared, so
/// the tests run one at a time, each with a new player and no saved data.
/// </summary>
public class MenuTests
{
    MenuScene scene;
    MenuManager menu;
    /// <summary>
    /// Collects everything written to the console, so tests can check which services were reached
    /// by the text those services print.
    /// </summary>
    StringWriter output = new StringWriter();

    public MenuTests()
    {
        Console.SetOut(output);
        // The player file is read and written relative to the working directory, so this temp
        // folder plus the delete below gives every test an empty save.
        Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "MenuTests")).FullName);
        File.Delete("PlayerInformation");
        // Resets the session flags, turns off the store's payment and logs out the social user;
        // Restart leaves these alone, so flags set in a test carry across a Restart.
        TemporaryInformation.SharedInformation = new TemporaryInformation();
        Store.Pays = false;
        Social.localUser.authenticated = false;
        Restart();
    }

    /// <summary>
    /// A new start: a new scene, and a player read anew from the saved data.
    /// </summary>
    void Restart()
    {
        scene = new MenuScene();
        menu = scene.menu;
        // Nulls the private static field by name through reflection, so the next Player access
        // builds a new instance; if that field is renamed, GetField returns null and SetValue
        // throws.
        typeof(PlayerInformation).GetField("sharedInformation", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    static PlayerInformation Player
    {
        // Read on every use rather than cached, so after Restart it yields the new instance.
        get { return PlayerInformation.SharedInformation; }
    }

    void Click(string name)
    {
        // The item name is the failure message, so a missing button is reported by name; the 20
        // frames give windows time to finish moving.
        Assert.True(scene.Click(name), name);
        scene.Play(20);
    }

    static bool OnScreen(GameObject window)
    {
        // Exact float comparison, so a window still sliding in counts as off screen.
        return window.transform.localPosition.x == 0f;
    }

    T Shop<T>() where T : class
    {
        return menu.shopWindow.GetComponent<T>();
    }

    [Fact]
    public void CountersStepTowardTheStoredValues()
    {
        Player.TalentsPoints = 3;
        Player.Level = 2;
        // The first frame runs before Money and Gem change, so the counters start from the old
        // values.
        scene.Play(1);
        Player.Money = 1200;
        Player.Gem = 25;
        scene.Play(1);
        // After one frame the text shows a value between old and new; only after 60 more frames
        // does it reach 1200 and 25.
        Assert.Equal("1000", menu.moneyCount.text);
        Assert.Equal("20", menu.gemCount.text);
        scene.Play(60);
        Assert.Equal("1200", menu.moneyCount.text);
        Assert.Equal("25", menu.gemCount.text);
        Assert.Equal("3", menu.talentPointCount.text);
        Assert.Equal("2", menu.levelCount.text);
    }

    [Fact]
    public void MoneyTextShrinksAtFiveSixAndSevenDigits()
    {
        scene.Play(1);
        // Each pair tests a digit-count boundary: 9999 keeps 0.45, and 10000, 100000 and 1000000
        // drop the scale to 0.40, 0.30 and 0.28.
        foreach ((int money, float scale) in new[] { (9999, 0.45f), (10000, 0.40f), (100000, 0.30f), (1000000, 0.28f) })
        {
            Player.Money = money;
            scene.Play(1);
            Assert.Equal(scale, menu.moneyCount.scale.x);
        }
    }

    [Fact]
    public void ShopOpensAndItsCloseSavesThePlayer()
    {
        scene.Play(1);
        Click("Shop");
        Assert.True(OnScreen(menu.shopWindow));
        Assert.Equal(0.8f, menu.curtain.color.a);
        // While a window is open the curtain is dimmed to 0.8 alpha and its collider is enabled;
        // closing the window restores 0 alpha and a disabled collider.
        Assert.True(menu.curtain.GetComponent<BoxCollider>().enabled);
        Player.Money = 700;
        Click("CloseShopWindow");
        Assert.False(OnScreen(menu.shopWindow));
        Assert.Equal(0f, menu.curtain.color.a);
        Assert.False(menu.curtain.GetComponent<BoxCollider>().enabled);
        // Closing the shop is what saves the player, so the money changed while the shop was open
        // appears in the file.
        Assert.Contains("<Money>700</Money>", File.ReadAllText("PlayerInformation"));
    }

    [Fact]
    public void PurseOpensTheShopOnItsMoneyTab()
    {
        scene.Play(1);
        Click("Purse");
        Assert.True(OnScreen(menu.shopWindow));
        Assert.True(menu.shopManager.moneyContent.activeSelf);
        Assert.False(menu.shopManager.weaponContent.activeSelf);
        Assert.False(menu.shopManager.personalContent.activeSelf);
    }

    [Fact]
    public void SoundButtonMutesAndUnmutes()
    {
        scene.Play(1);
        tk2dSlicedSprite icon = menu.soundOnOff.GetComponentInChildren<tk2dSlicedSprite>();
        Assert.Equal("sound-on", icon.spriteName);
        Click("Sound");
        Assert.True(SoundManager.SharedManager.isMute);
        Assert.Equal("sound-off", icon.spriteName);
        Click("Sound");
        Assert.False(SoundManager.SharedManager.isMute);
        Assert.Equal("sound-on", icon.spriteName);
    }

    [Fact]
    public void SocialAndAdButtonsReachTheirServices()
    {
        scene.Play(1);
        Click("Achievements");
        Click("LeaderBoard");
        Click("FreeGems");
        Click("Chartboost");
        Assert.Contains("Shows the achievements UI", output.ToString());
        Assert.Contains("Shows the leaderboard UI", output.ToString());
        Assert.Contains("Tapjoy shows its offers", output.ToString());
        Assert.Contains("Chartboost shows an interstitial", output.ToString());
    }

    [Fact]
    public void EscapeQuitsOnlyWhileNoWindowIsOpen()
    {
        scene.Play(1);
        Click("Shop");
        Engine.PressKey(KeyCode.Escape);
        // One frame is played so the scene sees the key press; with the shop open, Escape must not
        // quit.
        scene.Play(1);
        Assert.False(Engine.hasQuit);
        Click("CloseShopWindow");
        Engine.PressKey(KeyCode.Escape);
        scene.Play(1);
        Assert.True(Engine.hasQuit);
    }

    [Fact]
    public void ShopOverTheAcceptWindowReturnsToIt()
    {
        scene.Play(1);
        menu.ShowAccept(new LevelInformation { Name = "Level 7" });
        scene.Play(20);
        Assert.True(OnScreen(menu.acceptWindow));
        Assert.Equal("Level 7", menu.acceptManager.levelName.text);
        // The shop opens over the accept window, and closing it must bring the accept window back
        // with the curtain still dimmed.
        Click("Shop");
        Click("CloseShopWindow");
        Assert.True(OnScreen(menu.acceptWindow));
        Assert.Equal(0.8f, menu.curtain.color.a);
        Click("CloseAcceptWindow");
        Assert.False(OnScreen(menu.acceptWindow));
        Assert.Equal(0f, menu.curtain.color.a);
    }

    [Fact]
    public void ModelSpinsAndShopOverTheBeginWindowReturnsToIt()
    {
        scene.Play(1);
        menu.ShowBegin();
        scene.Play(20);
        Transform model = menu.modelInBeginWindow.transform;
        Click("SpinLeft");
        // Each spin turns the model 10 degrees: SpinLeft gives 10, and two SpinRight clicks give
        // -10, which Unity reports as 350.
        Assert.Equal(10f, model.localEulerAngles.y);
        Click("SpinRight");
        Click("SpinRight");
        Assert.Equal(350f, model.localEulerAngles.y);
        Click("Purse");
        // While the shop is open the model is moved far back in world z; closing the shop restores
        // its local position in the begin window.
        Assert.Equal(-3000.7f, model.position.z);
        Click("CloseShopWindow");
        Assert.True(OnScreen(menu.beginWindow));
        Assert.Equal(new Vector3(4, -7, -30.7f), model.localPosition);
    }

    [Fact]
    public void CompleteWindowClosesIntoTheShopButNotOnLevelUp()
    {
        TemporaryInformation.SharedInformation.CompleteWindowShow = true;
        scene.Play(1);
        Assert.True(OnScreen(menu.completeWindow));
        Click("CloseCompleteWindow");
        // Closing the complete window opens the shop, and Escape then must not quit because a
        // window is open.
        Assert.True(OnScreen(menu.shopWindow));
        Engine.PressKey(KeyCode.Escape);
        scene.Play(1);
        Assert.False(Engine.hasQuit);
        TemporaryInformation.SharedInformation.LevelUp = true;
        // LevelUp is a session flag that Restart keeps, so this new scene starts with both the
        // complete-window flag and LevelUp set; closing now leaves the shop shut and the curtain
        // still dimmed.
        Restart();
        scene.Play(1);
        Click("CloseCompleteWindow");
        Assert.False(OnScreen(menu.shopWindow));
        Assert.Equal(0.8f, menu.curtain.color.a);
    }

    [Fact]
    public void FriendsHelpButtonOpensTheHelpWindowForThatFriend()
    {
        scene.Play(1);
        Click("Friend2");
        Assert.True(OnScreen(menu.friendsHeplWindow));
        // The second friend button maps to friend id 102.
        Assert.Equal(102, menu.friendsHeplWindow.GetComponent<FriendsHelpWindowManager>().friendId);
    }

    [Fact]
    public void FacebookAndTwitterOpenTheAppThenTheWebPage()
    {
        scene.Play(1);
        Click("Facebook");
        Click("Twitter");
        // Contains checks the whole joined string, so the order matters: each service opens its
        // app link first, then its web page.
        Assert.Contains("Opens fb://profile/100000000000000\nOpens https://www.facebook.com/PririrexGames\n"
            + "Opens twitter://user?id=1000000000\nOpens https://twitter.com/PririrexGames", output.ToString());
    }

    [Fact]
    public void PaidAmmoAndMedicineAreAdded()
    {
        Player.Money = 600;
        Player.Gem = 5;
        scene.Play(1);
        Click("BuyAmm");
        Click("BuyMedecine");
        // From 600 money and 5 gems, the two purchases together cost 500 money and 5 gems and give
        // 100 bullets and 1 medicine.
        Assert.Equal(100, Player.BulletCount);
        Assert.Equal(100, Player.Money);
        Assert.Equal(1, Player.MedecineCount);
        Assert.Equal(0, Player.Gem);
        Assert.Equal("100", Shop<ShopWindowManagerAmmAndMedecine>().ammCount.text);
        Assert.Equal("1", Shop<ShopWindowManagerAmmAndMedecine>().medecineCount.text);
    }

    [Fact]
    public void AmmoIsRefusedForAFullBagOrForWantOfMoney()
    {
        Player.Money = 1000;
        Player.BulletCount = 950;
        scene.Play(1);
        ShopWindowManagerAmmAndMedecine shop = Shop<ShopWindowManagerAmmAndMedecine>();
        // Starting on the money tab makes it visible when the refused purchase switches to the
        // personal tab.
        menu.shopManager.SelectMoneyType();
        shop.ammBuy.Click();
        Assert.True(menu.shopManager.personalContent.activeSelf);
        // 950 bullets leave no room for another pack, so the bag size is shown in red and nothing
        // is bought.
        Assert.Equal(Color.red, shop.bagSize.color);
        Player.BulletCount = 0;
        Player.Money = 100;
        shop.ammBuy.Click();
        // With only 100 money the purchase is refused by turning the money counter red; 20 frames
        // later both colours are white again and nothing has changed.
        Assert.Equal(Color.red, menu.moneyCount.color);
        scene.Play(20);
        Assert.Equal(Color.white, menu.moneyCount.color);
        Assert.Equal(Color.white, shop.bagSize.color);
        Assert.Equal(0, Player.BulletCount);
        Assert.Equal(100, Player.Money);
    }

    [Fact]
    public void PricedBuffsAreListedPricedByLevelAndBought()
    {
        Player.Level = 3;
        Player.Gem = 30;
        scene.Play(1);
        foreach (BuffInformation buff in BuffInformation.Buffs)
        {
            // Only buffs with a nonzero price get a button, named "Buffs/buff_" plus the buff id.
            Assert.Equal(buff.Price != 0, GameObject.Find("Buffs/buff_" + buff.Id) != null);
        }
        ShopWindowManagerBuffs buffs = Shop<ShopWindowManagerBuffs>();
        Click("Buffs/buff_2");
        // At level 3, buff 2 costs 9000 money and buff 1 costs 21 gems, so buying buff 1 takes 30
        // gems down to 9.
        Assert.Equal("9000", buffs.price.text);
        Assert.Equal("money1", buffs.price.GetComponentInChildren<tk2dSprite>().spriteName);
        Click("Buffs/buff_1");
        Assert.Equal("21", buffs.price.text);
        Assert.Equal("gem1", buffs.price.GetComponentInChildren<tk2dSprite>().spriteName);
        Click("BuyBuff");
        Assert.Equal(9, Player.Gem);
        Assert.Equal(1, Assert.Single(Player.BuffStates).Information.Id);
    }

    [Fact]
    public void UnaffordableBuffShowsTheMoneyTabButNotInTheBeginWindow()
    {
        scene.Play(1);
        Click("BeginBuffs/buff_1");
        Click("BeginBuyBuff");
        // With nothing to pay, a buy in the begin window shows the personal tab, while the same
        // buy in the shop shows the money tab.
        Assert.True(menu.shopManager.personalContent.activeSelf);
        Click("Buffs/buff_1");
        Click("BuyBuff");
        Assert.True(menu.shopManager.moneyContent.activeSelf);
        Assert.False(menu.shopManager.personalContent.activeSelf);
        Assert.Empty(Player.BuffStates);
    }

    [Fact]
    public void OwnedBuffBoughtAgainRestartsItsTime()
    {
        Player.Gem = 10;
        // An already owned buff with the earliest possible time; buying it again at level 0 costs
        // 1 gem.
        Player.BuffStates.Add(new BuffState { Information = new BuffInformation { Id = 1 }, BuffTime = DateTime.MinValue });
        scene.Play(1);
        Click("Buffs/buff_1");
        Click("BuyBuff");
        Assert.Equal(9, Player.Gem);
        // The list still holds one entry, and its time is moved to now rather than a second entry
        // being added.
        Assert.True(Assert.Single(Player.BuffStates).BuffTime > DateTime.Now.AddMinutes(-1));
    }

    [Fact]
    public void MoneyPackIsAddedOnlyWhenPaid()
    {
        scene.Play(1);
        Click("money_5000");
        Assert.Equal("5000", Shop<ShopWindowManagerMoney>().diskrtiption.text);
        Click("BuyPack");
        // With Store.Pays false the pack purchase fails and adds nothing; once it is true, the
        // 5000 and 50 packs are added.
        Assert.Equal(0, Player.Money);
        Store.Pays = true;
        Click("BuyPack");
        Assert.Equal(5000, Player.Money);
        Click("gems_50");
        Click("BuyPack");
        Assert.Equal(50, Player.Gem);
    }

    [Fact]
    public void ShowShopAndWeaponOpensTheWeaponTabWithThatWeapon()
    {
        scene.Play(1);
        // A fresh weapon item that belongs to no shop list; ShowShopAndWeapon must still select
        // this exact instance.
        tk2dUIItem weapon = new GameObject("Gun").AddComponent<tk2dUIItem>();
        menu.ShowShopAndWeapon(weapon);
        scene.Play(20);
        Assert.True(OnScreen(menu.shopWindow));
        Assert.True(menu.shopManager.weaponContent.activeSelf);
        Assert.False(menu.shopManager.moneyContent.activeSelf);
        Assert.Same(weapon, menu.shopManager.selectedWeapon);
    }

    [Fact]
    public void MoneyAndGemsSavedOnACloseAreReadOnTheNextStart()
    {
        Player.Money = 1234;
        Player.Gem = 56;
        scene.Play(1);
        Click("Shop");
        Click("CloseShopWindow");
        // The close saved money and gems, and the restarted player reads them back, so the
        // counters show them after one frame.
        Restart();
        scene.Play(1);
        Assert.Equal("1234", menu.moneyCount.text);
        Assert.Equal("56", menu.gemCount.text);
    }
}
