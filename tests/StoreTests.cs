/*
 * Loads the menu with saved coins and ownership keys through Scenes.Store, opens the store and
 * drives it by sending button messages to every object Scenes.Store returns. Prices are read
 * through price, which reports owned whenever the text's parent is hidden. Coin purchases settle
 * at once. Real-money ones only start on a button press, and complete finishes one by handing a
 * Product built from an entry of currentInApps straight to ProcessPurchase. Expected results
 * follow from the saved keys; for example, UnlockedTube1 owns the second tube.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StoreTests : SceneTest
{
    /// <summary>
    /// buttons[0] is the store panel that open activates, and buttons[1] carries
    /// CurrentSelectedCostumes; press sends to all of them, so whichever has the method answers.
    /// </summary>
    GameObject[] buttons;
    static StoreMechHandler store => StoreMechHandler.storeMechHandler;
    static int totalCoins => StoreScriptHandler.storeScript.getTotalEarnedCoins();

    // Loads the menu with the saved coins and opens the store as the menu's button does.
    void open(int savedCoins)
    {
        PlayerPrefs.SetInt("TotalEarnedCoins", savedCoins);
        buttons = Scenes.Store();
        // One Step lets the menu start and show the saved coins before the store opens.
        Engine.Step();
        buttons[0].SetActive(true);
    }

    void press(string button, object arg = null)
    {
        foreach (GameObject target in buttons) target.SendMessage(button, arg);
    }

    /// <summary>
    /// "owned" is only this helper's label: an owned item has its price holder hidden.
    /// </summary>
    static string price(Text t) => t.transform.parent.gameObject.activeSelf ? t.text : "owned";

    static void complete(int inApp) =>
        InAppPurchaseManager.inAppManager.ProcessPurchase(new PurchaseEventArgs(new Product(InAppPurchaseManager.inAppManager.currentInApps[inApp].inAppID)));

    [Fact]
    public void OpeningTheStoreShowsThePricesAndHidesOwnedOnes()
    {
        // Plank index 1 and costume index 2 of the default character are saved as owned, so their
        // prices hide; the first tube and the first costume show as owned without any key.
        PlayerPrefs.SetInt("UnlockedPlanks1", 1);
        PlayerPrefs.SetInt("UnlockedCostumes02", 1);
        open(700);
        Assert.Equal("700", MainMenuScriptHandler.mmsh.coinsText.text);
        Assert.Equal(new[] { "owned", "500", "1000" }, new[] { price(store.tube1Price), price(store.tube2Price), price(store.tube3Price) });
        Assert.Equal(new[] { "400", "owned", "1200" }, new[] { price(store.plank1Price), price(store.plank2Price), price(store.plank3Price) });
        Assert.Equal(new[] { "owned", "300", "owned" }, new[] { price(store.costume1Price), price(store.costume2Price), price(store.costume3Price) });
    }

    [Fact]
    public void BuyingWithCoinsTakesThemOwnsTheItemAndUpdatesTheMenu()
    {
        open(2300);
        // Tube 0, plank 2 and costume 1 map to UnlockedTube1, UnlockedPlanks2 and
        // UnlockedCostumes02 and cost 500 + 1200 + 600 = 2300, which spends every coin.
        press("buyTubes", 0);
        press("buyPlanks", 2);
        press("buyCostume", 1);
        Assert.Equal(0, totalCoins);
        Assert.Equal("0", MainMenuScriptHandler.mmsh.coinsText.text);
        Assert.Equal((1, 1, 1), (PlayerPrefs.GetInt("UnlockedTube1"), PlayerPrefs.GetInt("UnlockedPlanks2"), PlayerPrefs.GetInt("UnlockedCostumes02")));
        Assert.Equal(new[] { "owned", "owned", "owned" }, new[] { price(store.tube2Price), price(store.plank3Price), price(store.costume3Price) });
        Assert.False(store.notEnoughCoins.activeSelf);
    }

    [Fact]
    public void TooFewCoinsShowTheMessageAndWhatIsOwnedIsNotBoughtAgain()
    {
        PlayerPrefs.SetInt("UnlockedTube2", 1);
        open(900);
        // Tube 2 is already owned, so pressing it takes nothing and shows no message; the second
        // tube costs 500 once (900 to 400), and the repeat press takes nothing.
        press("buyTubes", 1);
        Assert.Equal(900, totalCoins);
        Assert.False(store.notEnoughCoins.activeSelf);
        press("buyTubes", 0);
        press("buyTubes", 0);
        Assert.Equal(400, totalCoins);
        Assert.False(store.notEnoughCoins.activeSelf);
        // The third costume costs 600 against the 400 held, so the message shows, no coins are
        // taken and the item keeps its price.
        press("buyCostume", 1);
        Assert.Equal(400, totalCoins);
        Assert.True(store.notEnoughCoins.activeSelf);
        Assert.Equal("600", price(store.costume3Price));
    }

    [Fact]
    public void ChoosingACharacterShowsItsCostumePricesAndPictures()
    {
        open(0);
        // Character 3 has its own costume prices, 400 and 800, and pictures named after it.
        press("selectPlayer", 3);
        press("checkCostumes");
        press("assignUI");
        Assert.Equal(new[] { "owned", "400", "800" }, new[] { price(store.costume1Price), price(store.costume2Price), price(store.costume3Price) });
        CurrentSelectedCostumes costumes = buttons[1].GetComponent<CurrentSelectedCostumes>();
        Assert.Equal(new[] { "p3_c1", "p3_c2", "p3_c3" }, new[] { costumes.cButton1.sprite.name, costumes.cButton2.sprite.name, costumes.cButton3.sprite.name });
    }

    [Fact]
    public void BillingAnswersUnpaidAndOnlyACompletedPurchaseGrantsCoins()
    {
        open(100);
        // Pressing a coin pack only starts billing, so the coins stay at 100.
        press("unlockCoinPacks", 1);
        Assert.Equal(100, totalCoins);
        // Debug.Log writes to Console here, so the output is captured to check the log line and
        // restored in finally for the cases that follow.
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        // Completing entry 3 adds 3000, and the menu shows 3100.
        try { complete(3); }
        finally { Console.SetOut(console); }
        Assert.Equal(3100, totalCoins);
        Assert.Equal("3100", MainMenuScriptHandler.mmsh.coinsText.text);
        Assert.Contains("Coin Pack 2 Purchased", log.ToString());
    }

    [Fact]
    public void CompletedUnlockPurchasesOwnEveryTubePlankAndCostume()
    {
        open(5000);
        // The three unlock presses alone change nothing, as the still-priced second tube shows;
        // completing entries 5, 7 and 6 then owns every tube and plank.
        press("unlockTubes");
        press("unlockPlanks");
        press("unlockCostumes");
        Assert.Equal("500", price(store.tube2Price));
        complete(5);
        complete(7);
        complete(6);
        Assert.Equal(new[] { "owned", "owned", "owned", "owned", "owned" }, new[] { price(store.tube2Price), price(store.tube3Price), price(store.plank1Price), price(store.plank2Price), price(store.plank3Price) });
        // Each character from 1 to 5 has both paid costumes owned, so the buyCostume presses take
        // nothing and the 5000 coins remain.
        for (int player = 1; player <= 5; player++)
        {
            press("selectPlayer", player);
            press("checkCostumes");
            Assert.Equal(("owned", "owned"), (price(store.costume2Price), price(store.costume3Price)));
            press("buyCostume", 0);
            press("buyCostume", 1);
        }
        Assert.Equal(5000, totalCoins);
    }
}
