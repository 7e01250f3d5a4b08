// The two scenes as the inspector holds them: objects, components and their values. Art is blank
// placeholder sprites. The example and the tests build the same scenes from here.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Only the z coordinate is set. A tagged object also gets the Collider that trigger deliveries
    /// pass along. Inside Engine.Load the final SetActive runs no callbacks.
    /// </summary>
    static GameObject make(string name, GameObject parent = null, bool active = true, string tag = null, float z = 0f)
    {
        GameObject o = new GameObject(name);
        o.transform.position = new Vector3(0, 0, z);
        if (parent != null) o.transform.SetParent(parent.transform);
        if (tag != null) { o.tag = tag; o.AddComponent<Collider>(); }
        o.SetActive(active);
        return o;
    }

    static T part<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() =>
        make(name, parent, active).AddComponent<T>();

    /// <summary>
    /// Names count from 1, and the first object already sits one gap past z. For example,
    /// many("coin", 60, …, 10f, 10f) puts coin1 at z 20 and coin60 at z 610.
    /// </summary>
    static GameObject[] many(string name, int count, GameObject parent, bool active, string tag = null, float z = 0f, float gap = 0f) =>
        Enumerable.Range(1, count).Select(i => make(name + i, parent, active, tag, z + gap * i)).ToArray();

    /// <summary>The ride at the given level; returns the rider, which receives the buttons.</summary>
    public static GameObject Ride(int level)
    {
        // Engine.Load runs the build at once, so rider is set by the time it is returned, and all
        // the wiring below is complete before any Awake runs.
        GameObject rider = null;
        Engine.Load(() =>
        {
            rider = make("rider");
            rider.AddComponent<Rigidbody>();
            Controller c = rider.AddComponent<Controller>();
            // Five players sit under the rider. Each has three costume children that start
            // inactive and carry an Animator.
            c.Players = many("player", 5, rider, true);
            foreach (GameObject player in c.Players)
                foreach (GameObject costume in many(player.name + "_costume", 3, player, false)) costume.AddComponent<Animator>();
            c.Tubes = many("tube", 3, rider, false);
            c.Planks = many("plank", 3, rider, false);
            c.Cam = make("riderCamera", rider);
            c.camm = make("introCamera");
            c.part = make("part", rider);
            c.part1 = make("part1", rider);
            c.control = make("control");
            c.titloffButton = make("tiltOffButton", null, false);
            c.tiltonButton = make("tiltOnButton");
            c.waterparticle = make("waterParticles", rider, false);
            c.speedparticles = make("speedParticles", rider, false);
            c.Xparticle = make("doublerParticles", rider, false);
            c.startparticlework = make("startParticles", rider, false);
            c.coinSound = part<AudioSource>("coinSound", rider);
            c.jumpsound = part<AudioSource>("jumpSound", rider);
            c.watersound = part<AudioSource>("waterSound", rider);
            // coinTarget starts 2 units along z from the rider, which sits at the origin.
            c.target = make("coinTarget", rider, true, null, 2f).transform;
            c.thisone = rider.transform;
            c.speed = 20f;

            GameplayScript_Handler g = make("gameplay").AddComponent<GameplayScript_Handler>();
            g.selectedLevel = level;
            g.showCoin = part<Text>("coinText");
            g.showMegnet = part<Text>("magnetText");
            g.showXX = part<Text>("doublerText");
            g.showSpeedUp = part<Text>("speedUpText");
            g.coinmark = part<Image>("coinmark");
            g.xmark = part<Image>("xmark");
            g.magmark = part<Image>("magmark");
            g.speedmark = part<Image>("speedmark");
            g.coinbymagmark = part<Image>("coinbymagmark");
            g.coinmarkf = part<Image>("coinmarkf");
            g.xmarkf = part<Image>("xmarkf");
            g.magmarkf = part<Image>("magmarkf");
            g.speedmarkf = part<Image>("speedmarkf");
            g.coinbymagmarkf = part<Image>("coinbymagmarkf");
            // checkon is the sprite the ride report compares each mark with to list it as ticked.
            g.checkon = new Sprite("checkon");
            g.jumpparticle = make("jumpParticle", null, false).transform;
            // The four waterfall objects and the splash, jump, complete and failed screens start
            // inactive. The ride report lists them only once they are shown.
            g.waterfall = many("waterfall", 4, null, false);
            g.watersplash = make("waterSplash", null, false);
            g.levelComplete = make("levelCompleteScreen", null, false);
            g.levelFailed = make("levelFailedScreen", null, false);

            LevelModel_Handler l = make("levelModel").AddComponent<LevelModel_Handler>();
            l.Cam = make("levelCamera", null, false);

            TimerScript t = make("timer").AddComponent<TimerScript>();
            // Three checkpoints tagged checkPoint, at z 300, 600 and 900, kept in that order so
            // that index 0 is the nearest.
            t.checkpoints = many("checkPoint", 3, null, true, "checkPoint", 0f, 300f).Select(o => o.transform).ToArray();

            // Sixty coins from z 20 to z 610. Each has a magnet that starts disabled, with speed
            // 30.
            foreach (GameObject coin in many("coin", 60, null, true, "coin", 10f, 10f))
            {
                magnet m = coin.AddComponent<magnet>();
                m.enabled = false;
                m.speed = 30f;
            }
            // Three objects for each of these tags, at z 150, 250 and 350.
            foreach (string tag in new[] { "xx", "speed", "magnet", "hardles", "bucket" }) many(tag, 3, null, true, tag, 50f, 100f);
            // One object for each of these tags, at z 1000, beyond every other tagged object.
            foreach (string tag in new[] { "end", "waterfall", "partwork", "over", "water" }) make(tag, null, true, tag, 1000f);
        });
        return rider;
    }

    /// <summary>The menu and its store panel, closed; returns the objects that receive the store's
    /// buttons: the store panel and the costume buttons.</summary>
    public static GameObject[] Store()
    {
        GameObject panel = null, costumes = null;
        Engine.Load(() =>
        {
            MainMenuScriptHandler menu = make("menu").AddComponent<MainMenuScriptHandler>();
            menu.coinsText = part<Text>("coinsText", menu.gameObject);

            StoreScriptHandler costs = make("storeScript").AddComponent<StoreScriptHandler>();
            // Twenty-three prices read by index through returnCostOfProduct. For example, index 8
            // is 1000, so buyCurrentProduct(8) is true only from 1000 saved coins.
            costs.costOfProducts = new[] { 0, 0, 0, 0, 0, 0, 0, 500, 1000, 0, 300, 600, 400, 800, 1200, 350, 700, 400, 800, 450, 900, 500, 1000 };

            InAppPurchaseManager inApps = make("inApps").AddComponent<InAppPurchaseManager>();
            // Each ID becomes an InApp, which InAppPurchaseManager registers as a consumable
            // product on Start.
            inApps.currentInApps = new[] { "remove_ads", "starter_pack", "coin_pack_1", "coin_pack_2", "coin_pack_3", "all_tubes", "all_costumes", "all_planks" }
                .Select(id => new InApp { inAppID = id }).ToArray();

            // Its Awake publishes AdsManager.adsManager.
            make("ads").AddComponent<AdsManager>();

            CurrentSelectedCostumes cs = make("costumeButtons").AddComponent<CurrentSelectedCostumes>();
            costumes = cs.gameObject;
            cs.cButton1 = part<Image>("costumeButton1", costumes);
            cs.cButton2 = part<Image>("costumeButton2", costumes);
            cs.cButton3 = part<Image>("costumeButton3", costumes);
            // Fifteen costume sprites, three per player, named pN_cM for player N and costume M.
            cs.cP1_1 = new Sprite("p1_c1"); cs.cP1_2 = new Sprite("p1_c2"); cs.cP1_3 = new Sprite("p1_c3");
            cs.cP2_1 = new Sprite("p2_c1"); cs.cP2_2 = new Sprite("p2_c2"); cs.cP2_3 = new Sprite("p2_c3");
            cs.cP3_1 = new Sprite("p3_c1"); cs.cP3_2 = new Sprite("p3_c2"); cs.cP3_3 = new Sprite("p3_c3");
            cs.cP4_1 = new Sprite("p4_c1"); cs.cP4_2 = new Sprite("p4_c2"); cs.cP4_3 = new Sprite("p4_c3");
            cs.cP5_1 = new Sprite("p5_c1"); cs.cP5_2 = new Sprite("p5_c2"); cs.cP5_3 = new Sprite("p5_c3");
            // The three buttons start on player 1's costumes, which matches currentSelectedPlayer
            // below.
            cs.cButton1.sprite = cs.cP1_1; cs.cButton2.sprite = cs.cP1_2; cs.cButton3.sprite = cs.cP1_3;

            // The panel is built inactive, so its StoreMechHandler wakes only when the example or
            // a test opens it.
            panel = make("storePanel", null, false);
            StoreMechHandler s = panel.AddComponent<StoreMechHandler>();
            // Each price Text gets its own parent, for example tube1Price under tube1PriceTag. The
            // store report prints owned while that parent is hidden.
            Text price(string name) => part<Text>(name, make(name + "Tag", panel));
            s.tube1Price = price("tube1Price"); s.tube2Price = price("tube2Price"); s.tube3Price = price("tube3Price");
            s.costume1Price = price("costume1Price"); s.costume2Price = price("costume2Price"); s.costume3Price = price("costume3Price");
            s.plank1Price = price("plank1Price"); s.plank2Price = price("plank2Price"); s.plank3Price = price("plank3Price");
            s.coinPack1 = 1000; s.coinPack2 = 3000; s.coinPack3 = 10000;
            s.currentSelectedPlayer = 1;
            // The not-enough-coins notice starts hidden. The store report adds NOT ENOUGH COINS
            // while it is shown.
            s.notEnoughCoins = make("notEnoughCoins", panel, false);
        });
        // The order matters: the example opens targets[0] and reads the costume buttons from
        // targets[1].
        return new[] { panel, costumes };
    }
}
