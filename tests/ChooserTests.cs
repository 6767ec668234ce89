/*
 * Drives the dinosaur chooser through the shared GameTest helpers. Each test reaches the ready
 * start screen and uses Play to pick a game button and then a dinosaur. It then checks the active
 * scene and what GameData stored. Free dinosaurs open their game at once. Names in Premium show a
 * padlock and open the shop instead, until a purchase event or the bought flag clears the locks.
 * Interstitial requests are counted in the engine's printed log, so these checks depend on its
 * exact text.
 */
using UnityEngine;
using Xunit;

public class ChooserTests : GameTest
{
    /// <summary>
    /// Dinosaurs whose chooser buttons carry a lock child. Each string is joined to "btn_" to build
    /// a path, so it must match the button name exactly as spelled.
    /// </summary>
    static readonly string[] Premium = { "dilophosaurus", "diabloceratops", "hadrosaurus", "liopleurodon", "oviraptor",
        "pachycephalosaurus", "troodon", "corythosaurus", "brontosaurus", "giganotosaurus", "hagryphus", "kronosaurus",
        "mamenchisaurus", "therizinosaurus", "parasaurolophu", "utahraptor", "carcharodontosaurus", "carnotaurus" };

    [Fact]
    public void AFreePickStoresTheDinosaurAndOpensTheChosenGame()
    {
        ToReadyStartScreen();
        Play("btn_infogame", "allosaurus");
        Assert.Equal("infogame", Engine.ActiveScene);
        Assert.Equal(GameData.DinosaurType.allosaurus, GameData.instance.GetDinosaur());
        Assert.Equal(GameData.surroundingType.jurassic, GameData.instance.GetSurroundingType());
        Assert.Equal(GameData.foodType.carnivore, GameData.instance.GetFoodType());
    }

    [Fact]
    public void EveryThirdFreePickAsksForTheDetailpageInterstitial()
    {
        ToReadyStartScreen();
        for (int pick = 1; pick <= 6; pick++)
        {
            Play("btn_puzzlegame", "diplodocus");
            Assert.Equal("puzzlegame", Engine.ActiveScene);
            // Integer division gives the expected running count: picks 1 and 2 expect 0, picks 3
            // to 5 expect 1 and pick 6 expects 2, so a request is made on every third free pick.
            Assert.Equal(pick / 3, CountPrinted("showInterstitialVideoAd detailpage"));
            // Going home and waiting brings back the start screen, so the next Play can find its
            // game list.
            Click("Canvas/puzzlegameCon/btn_home");
            Host.Wait(0.1f);
        }
    }

    [Fact]
    public void APremiumPickOpensTheShopUntilBoughtAndPadlocksFollowThePurchase()
    {
        ToReadyStartScreen();
        Play("btn_drawgame", "brontosaurus");
        // A premium pick stays in the chooser with the shop overlay on top, yet the dinosaur is
        // already stored in GameData.
        Assert.Equal("chooselevel", Engine.ActiveScene);
        Assert.NotNull(Get("Canvas/UI_shop"));
        Assert.Equal(GameData.DinosaurType.brontosaurus, GameData.instance.GetDinosaur());
        // Look goes through transform.Find from the root object, so it reaches the lock even when
        // an object on the path is inactive.
        Assert.True(Look(Chooser + "/Alllevel/content/btn_brontosaurus/lock").activeSelf);

        // Raising the purchase event directly clears every premium padlock in the open chooser
        // without leaving the scene.
        PluginManager.Instance.OnPurchaseSuccessEvent("IAPID_FULLVERSION");
        foreach (var dinosaur in Premium)
            Assert.False(Look(Chooser + "/Alllevel/content/btn_" + dinosaur + "/lock").activeSelf, dinosaur);

        // The bought flag is set so the chooser shown on the next visit starts unlocked. The
        // content is moved to a marked offset so the test can check later that the scroll position
        // survives leaving and coming back.
        IapManager.instance.SetBoughtForTest(true);
        ((RectTransform)Get(Chooser + "/Alllevel/content").transform).anchoredPosition = new Vector2(1234, 0);
        Click(Chooser + "/btn_quit");
        Host.Wait(0.1f);
        Assert.Equal("startscene", Engine.ActiveScene);
        Click(Start + "/Allgame/content/btn_drawgame");
        Host.Wait(0.1f);
        Assert.Equal(new Vector2(1234, 0), ((RectTransform)Get(Chooser + "/Alllevel/content").transform).anchoredPosition);
        foreach (var dinosaur in Premium)
            Assert.False(Look(Chooser + "/Alllevel/content/btn_" + dinosaur + "/lock").activeSelf, dinosaur);
        // With the purchase in place, the same premium button now opens its game instead of the
        // shop.
        Click(Chooser + "/Alllevel/content/btn_brontosaurus");
        Host.Wait(0.1f);
        Assert.Equal("drawgame", Engine.ActiveScene);
    }

    [Fact]
    public void PachycephalosaurusIsAPlantEater()
    {
        ToReadyStartScreen();
        // Pachycephalosaurus is in Premium, so the bought flag must be set before the pick for the
        // info game to open.
        IapManager.instance.SetBoughtForTest(true);
        Play("btn_infogame", "pachycephalosaurus");
        Assert.Equal(GameData.foodType.herbivore, GameData.instance.GetFoodType());
        Host.Wait(0.1f);
        Assert.Equal("herbivore", Find<UnityEngine.UI.Image>("Canvas/DinosaurinfoMan/food").sprite.name);
    }
}
