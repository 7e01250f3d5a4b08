// Does Unity's part for the ride or the store: loads the scene, runs the frames, delivers the
// rider's triggers and collisions, the buttons and the device tilt, and prints what a player sees.
//   ride|store [KEY=VALUE ...] [level=N] then, in order:
//   wait SECONDS | tilt X | press right|left | release right|left
//   OnTriggerEnter|OnTriggerStay|OnTriggerExit|OnCollisionEnter|OnCollisionStay|OnCollisionExit TAG [TIMES]
//   BUTTON [INT]   (Controller's or the store's button methods, e.g. tiltwork, buyTubes 0, assignUI)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Objects the rider has entered through an OnTriggerEnter delivery. deliver skips them while an
/// unentered active object of the same tag is left, and nothing removes an entry.
/// </summary>
static class Program
{
    static readonly HashSet<GameObject> touched = new HashSet<GameObject>();

    static int Main(string[] args)
    {
        // The first argument picks the scene. Anything else prints the usage and exits with code 2
        // before a scene is built.
        if (args.Length == 0 || (args[0] != "ride" && args[0] != "store"))
        {
            Console.Error.WriteLine("usage: ride|store [KEY=VALUE ...] [events ...]");
            return 2;
        }
        // With the invariant culture, float.Parse always reads a dot as the decimal point and
        // printed numbers keep that form, whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        bool ride = args[0] == "ride";
        int level = 0, i = 1;
        // Settings come before events: the loop stops at the first argument without '=' and leaves
        // i on it. Split with a count of 2 keeps any later '=' in the value, so a=b=c stores the
        // string b=c under a.
        for (; i < args.Length && args[i].Contains('='); i++)
        {
            string[] kv = args[i].Split('=', 2);
            // level goes to the scene builder rather than PlayerPrefs and must be an integer.
            // Other keys become int preferences when the value parses as one, and string
            // preferences otherwise.
            if (kv[0] == "level") level = int.Parse(kv[1]);
            else if (int.TryParse(kv[1], out int n)) PlayerPrefs.SetInt(kv[0], n);
            else PlayerPrefs.SetString(kv[0], kv[1]);
        }
        // A ride has one target, the rider. A store has the closed panel and the costume buttons,
        // in that order.
        GameObject[] targets = ride ? new[] { Scenes.Ride(level) } : Scenes.Store();
        // One frame before the first report, so Start has run on the active, enabled behaviours.
        Engine.Step();
        show(ride, "start", targets);
        if (!ride)
        {
            // showStore prints the prices only while the panel is active, and the panel is built
            // inactive, so it is opened here and reported a second time.
            targets[0].SetActive(true);
            show(ride, "store opened", targets);
        }
        while (i < args.Length)
        {
            string action = args[i++], shown = action;
            if (action == "wait")
            {
                // wait runs whole frames, and no extra step follows it as it does other events.
                // Engine.Run rounds the seconds divided by 0.02, so wait 1 is 50 frames.
                Engine.Run(float.Parse(args[i++]));
                show(ride, action + " " + args[i - 1], targets);
                continue;
            }
            if (action == "tilt" || action == "press" || action == "release") shown += " " + args[i];
            if (action == "tilt") Input.acceleration = new Vector3(float.Parse(args[i++]), 0, 0);
            else if (action == "press" || action == "release") press(args[i++], action == "press");
            else if (action.StartsWith("On"))
            {
                string tag = args[i++];
                int times = 1;
                // An integer right after the tag is taken as a repeat count. So OnTriggerEnter
                // coin 3 reaches three different coins while unentered ones remain, and a count of
                // zero or less sends nothing.
                if (i < args.Length && int.TryParse(args[i], out int t)) { times = t; i++; }
                for (int k = 0; k < times; k++) deliver(targets[0], action, tag);
                shown += " " + tag + (times > 1 ? " x" + times : "");
            }
            else
            {
                object arg = null;
                // A button takes at most one integer argument, otherwise null, and goes to every
                // target. For example, buyTubes 0 reaches both the store panel and the costume
                // buttons.
                if (i < args.Length && int.TryParse(args[i], out int n)) { arg = n; shown += " " + n; i++; }
                foreach (GameObject target in targets) target.SendMessage(action, arg);
            }
            // Every event except wait is followed by one frame, so Update can react before the
            // report.
            Engine.Step();
            show(ride, shown, targets);
        }
        return 0;
    }

    static void press(string side, bool down)
    {
        if (side == "right") Controller.cntl.right = down;
        else Controller.cntl.left = down;
    }

    // Each delivery takes an object of the tag that the rider has not entered yet, where there is one.
    static void deliver(GameObject rider, string message, string tag)
    {
        // Only active objects come back, so an object deactivated since an earlier delivery is
        // never picked again. Once every active one has been entered, the first one found is used
        // again.
        GameObject[] found = GameObject.FindGameObjectsWithTag(tag);
        GameObject other = found.FirstOrDefault(o => !touched.Contains(o)) ?? found.FirstOrDefault();
        if (other == null) { Console.WriteLine("no " + tag + " left"); return; }
        if (message == "OnTriggerEnter") touched.Add(other);
        // Trigger messages carry the other object's Collider, which make in Scenes adds to every
        // tagged object. Collision messages carry a new Collision built from the other object.
        rider.SendMessage(message, message.StartsWith("OnTrigger") ? other.GetComponent<Collider>() : (object)new Collision(other));
    }

    /// <summary>
    /// The != null test uses Object's equality, so destroyed objects drop out along with unassigned
    /// and inactive ones.
    /// </summary>
    static string names(IEnumerable<GameObject> objects) => string.Join(" ", objects.Where(o => o != null && o.activeInHierarchy).Select(o => o.name));

    static void show(bool ride, string what, GameObject[] targets)
    {
        Console.WriteLine("> " + what);
        if (ride) showRide(); else showStore(targets[1].GetComponent<CurrentSelectedCostumes>());
    }

    static void showRide()
    {
        Controller c = Controller.cntl;
        GameplayScript_Handler g = GameplayScript_Handler.gsh;
        Vector3 f = c.transform.rotation * Vector3.forward;
        // The heading is in degrees from +z toward +x. Facing +x gives forward (1, 0, 0), and
        // atan2(1, 0) gives 90.0.
        double heading = Math.Atan2(f.x, f.z) * 180 / Math.PI;
        Console.WriteLine($"  HUD coins {g.showCoin.text}  magnets {g.showMegnet.text}  doublers {g.showXX.text}  speed-ups {g.showSpeedUp.text}" +
            $"  (doubled coins {g.XxCoinCounter}, magnet coins {g.MagnetCoinCounter})");
        Console.WriteLine($"  rider {names(new[] { c.CurrentPlayer, c.CurrentTube, c.CurrentPlank })} at {c.transform.position} speed {c.Movespeed} heading {heading:F1}" +
            $" turning ui {c.uiTurning} tilt {c.tiltTurning}{(c.enabled ? "" : " (controller off)")}{(c.onSlide ? " on slide" : "")}");
        if (c.anim != null) Console.WriteLine($"  animator MoveLeft {c.anim.GetBool("MoveLeft")} MoveRight {c.anim.GetBool("MoveRight")} playing {c.anim.playing ?? "-"}");
        Console.WriteLine("  shown: " + names(new[] { c.camm, c.Cam, LevelModel_Handler.lvl.Cam, c.part1, c.control, c.tiltonButton, c.titloffButton,
            c.startparticlework, c.speedparticles, c.Xparticle, c.waterparticle, g.watersplash, g.jumpparticle.gameObject,
            g.levelComplete, g.levelFailed }.Concat(g.waterfall)));
        Image[] ticks = { g.coinmark, g.xmark, g.magmark, g.speedmark, g.coinbymagmark, g.coinmarkf, g.xmarkf, g.magmarkf, g.speedmarkf, g.coinbymagmarkf };
        // A coin counts as pulled while its magnet component is enabled. Every coin Scenes builds
        // has one.
        int pulled = GameObject.FindGameObjectsWithTag("coin").Count(o => o.GetComponent<magnet>().enabled);
        Console.WriteLine("  ticked: " + string.Join(" ", ticks.Where(t => t.sprite == g.checkon).Select(t => t.name)) +
            $"  sounds: {names(new[] { c.coinSound, c.jumpsound, c.watersound }.Where(s => s.isPlaying).Select(s => s.gameObject))}" +
            $"  coins pulled by magnet: {pulled}  checkpoints passed: {PlayerPrefs.GetInt("checkpoint")}");
    }

    static void showStore(CurrentSelectedCostumes costumes)
    {
        StoreMechHandler s = StoreMechHandler.storeMechHandler;
        // Each price Text sits on its own tag object. A hidden tag object is reported as owned; a
        // shown one prints the price text.
        string price(Text t) => t.transform.parent.gameObject.activeSelf ? t.text : "owned";
        if (s != null && s.gameObject.activeInHierarchy)
            Console.WriteLine($"  tubes {price(s.tube1Price)} / {price(s.tube2Price)} / {price(s.tube3Price)}" +
                $"  planks {price(s.plank1Price)} / {price(s.plank2Price)} / {price(s.plank3Price)}" +
                $"  character {s.currentSelectedPlayer} costumes {price(s.costume1Price)} / {price(s.costume2Price)} / {price(s.costume3Price)}" +
                (s.notEnoughCoins.activeSelf ? "  NOT ENOUGH COINS" : ""));
        Console.WriteLine($"  coins {StoreScriptHandler.storeScript.getTotalEarnedCoins()} (menu shows \"{MainMenuScriptHandler.mmsh.coinsText.text}\")" +
            $"  costume buttons {costumes.cButton1.sprite?.name ?? "-"} {costumes.cButton2.sprite?.name ?? "-"} {costumes.cButton3.sprite?.name ?? "-"}");
    }
}
