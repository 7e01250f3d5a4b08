/*
 * Drives the ride scene through fixed stretches of simulated time, then checks what the rider's
 * Controller and the GameplayScript_Handler show. Each case loads a level with saved settings,
 * usually through ride, which also runs 4.1 s so the rider is already moving. Pickups, obstacles
 * and other contacts are fed in by sending trigger and collision messages to the rider. enter
 * marks every object it uses, so repeated enters of one tag, as in coins(25), touch a fresh object
 * each time and fall back to the first only when none is left. The expected counters, speeds and
 * headings follow from the Run durations, so changing a duration changes which timers have run
 * out.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RideTests : SceneTest
{
    [Fact]
    public void StartShowsTheSavedRiderAndTubeDropsTheIntroCameraAtThreeAndMovesAtFour()
    {
        // The saved indexes choose what appears: player 2, its costume child 1 (checked through
        // GetChild(1) below) and tube 2, with no plank because spawnPlank is not set.
        PlayerPrefs.SetInt("currentSelectedPlayer", 2);
        PlayerPrefs.SetInt("currentSelectedCostume", 1);
        PlayerPrefs.SetInt("currentSelectedTube", 2);
        Scenes.Ride(0);
        // 2.9 s is just before the three-second mark, so the intro camera camm is still up.
        Engine.Run(2.9f);
        Assert.Same(rider.Players[2].transform.GetChild(1).gameObject, rider.CurrentPlayer);
        Assert.True(rider.CurrentPlayer.activeInHierarchy);
        Assert.Equal(new[] { false, false, true }, rider.Tubes.Select(t => t.activeSelf));
        Assert.DoesNotContain(rider.Planks, p => p.activeSelf);
        Assert.True(rider.camm.activeSelf);
        // Now at 3.1 s, camm is gone but Movespeed stays 0 until the four-second start.
        Engine.Run(0.2f);
        Assert.False(rider.camm.activeSelf);
        Assert.Equal(0f, rider.Movespeed);
        // At 4.1 s the ride has started: 45 for speed and button turning, 35 for tilt turning, and
        // the start particles are on.
        Engine.Run(1f);
        Assert.Equal((45f, 45f, 35f), (rider.Movespeed, rider.uiTurning, rider.tiltTurning));
        Assert.True(rider.startparticlework.activeSelf);
        // Only the sign of z is checked, after roughly a tenth of a second of movement.
        Assert.True(rider.transform.position.z > 0f);
    }

    [Fact]
    public void APlankReplacesTheTubeOnlyWhenSpawnPlankIsYes()
    {
        // Plank index 1 is shown in place of any tube, and one Step is enough for the choice to
        // take effect.
        PlayerPrefs.SetString("spawnPlank", "Yes");
        PlayerPrefs.SetInt("currentSelectedPlank", 1);
        Scenes.Ride(0);
        Engine.Step();
        Assert.Equal(new[] { false, true, false }, rider.Planks.Select(p => p.activeSelf));
        Assert.DoesNotContain(rider.Tubes, t => t.activeSelf);
    }

    [Fact]
    public void TheHudShowsTheCountersEveryFrame()
    {
        Scenes.Ride(0);
        Engine.Step();
        (gsh.coinCounter, gsh.megnetCounter, gsh.xCounter, gsh.speedUpCounter) = (120, 2, 1, 3);
        // The counters were set directly, and their texts are read after the next Step, which is
        // when the HUD copies them.
        Engine.Step();
        Assert.Equal(new[] { "120", "2", "1", "3" }, new[] { gsh.showCoin.text, gsh.showMegnet.text, gsh.showXX.text, gsh.showSpeedUp.text });
    }

    [Fact]
    public void ButtonsTurnAtTheUiRateAndTiltTurnsOnlyBeyondTheDeadZone()
    {
        // Button mode turns at 45 degrees per second: 1 s of right gives a heading of 45, then 0.5
        // s of left takes 22.5 off, leaving 22.5.
        ride(0, 0);
        rider.right = true;
        Engine.Run(1f);
        rider.right = false;
        Assert.InRange(heading(), 44.5, 45.5);
        rider.left = true;
        Engine.Run(0.5f);
        rider.left = false;
        Assert.InRange(heading(), 22, 23);

        // SendMessage calls tiltwork on the rider's components to switch to tilt mode: the button
        // panel hides and the two toggle buttons swap.
        rider.gameObject.SendMessage("tiltwork");
        Assert.Equal((false, true, false), (rider.control.activeSelf, rider.titloffButton.activeSelf, rider.tiltonButton.activeSelf));
        // right stays held from here on, but it does not turn in tilt mode, and a tilt of 0.15 is
        // inside the dead zone, so the heading stays at 22.5.
        rider.right = true;
        Input.acceleration = new Vector3(0.15f, 0, 0);
        Engine.Run(1f);
        Assert.InRange(heading(), 22, 23);
        // A tilt of 0.5 turns at 35 degrees per second, giving 22.5 + 35 = 57.5 after 1 s, and
        // sets MoveLeft on the animator while turning that way.
        Input.acceleration = new Vector3(0.5f, 0, 0);
        Engine.Run(1f);
        Assert.InRange(heading(), 57, 58);
        Assert.True(rider.anim.GetBool("MoveLeft"));
        // A single frame with no tilt clears MoveLeft.
        Input.acceleration = new Vector3(0, 0, 0);
        Engine.Step();
        Assert.False(rider.anim.GetBool("MoveLeft"));
        // Tilting the other way for 1 s takes the 35 off again, back to 22.5, and sets MoveRight.
        Input.acceleration = new Vector3(-0.5f, 0, 0);
        Engine.Run(1f);
        Assert.InRange(heading(), 22, 23);
        Assert.True(rider.anim.GetBool("MoveRight"));

        // Back in button mode MoveRight is cleared, and because right is still held, 1 s adds 45
        // for 67.5.
        rider.gameObject.SendMessage("Buttonwork");
        Assert.False(rider.anim.GetBool("MoveRight"));
        Assert.Equal((true, false, true), (rider.control.activeSelf, rider.titloffButton.activeSelf, rider.tiltonButton.activeSelf));
        Engine.Run(1f);
        Assert.InRange(heading(), 67, 68);
    }

    [Fact]
    public void ACoinAddsTenAndIsDestroyedOneSecondLater()
    {
        ride(0, 0);
        // One coin adds 10, plays the coin sound and moves the coin to rider.target.
        GameObject coin = enter("coin");
        Assert.Equal(10, gsh.coinCounter);
        Assert.True(rider.coinSound.isPlaying);
        Assert.Equal(rider.target.position, coin.transform.position);
        // The coin survives 0.9 s and is gone by 1.1 s; coin == null is how its destruction shows.
        Engine.Run(0.9f);
        Assert.False(coin == null);
        Engine.Run(0.2f);
        Assert.True(coin == null);
    }

    [Fact]
    public void DoublerAndMagnetCoinCountsLastSixSeconds()
    {
        ride(0, 0);
        // With the doubler on, a coin counts 20, and XxCoinCounter records the same 20.
        enter("xx");
        coins(1);
        Assert.Equal((20, 20, 1), (gsh.coinCounter, gsh.XxCoinCounter, gsh.xCounter));
        Engine.Run(3f);
        // 3 s later the magnet joins. The coin still counts 20 (total 40, Xx 40), while
        // MagnetCoinCounter records the undoubled 10.
        enter("magnet");
        coins(1);
        Assert.Equal((40, 40, 10), (gsh.coinCounter, gsh.XxCoinCounter, gsh.MagnetCoinCounter));
        // 6.1 s after the doubler it has run out: its particles are off and the next coin counts
        // 10 (total 50), with only the magnet counter growing, to 20.
        Engine.Run(3.1f);
        Assert.False(rider.Xparticle.activeSelf);
        coins(1);
        Assert.Equal((50, 40, 20), (gsh.coinCounter, gsh.XxCoinCounter, gsh.MagnetCoinCounter));
        // 6.1 s after the magnet it has run out too, so a coin adds 10 to the total and neither
        // special counter changes.
        Engine.Run(3f);
        coins(1);
        Assert.Equal((60, 40, 20), (gsh.coinCounter, gsh.XxCoinCounter, gsh.MagnetCoinCounter));
    }

    [Fact]
    public void TheMagnetPullsEveryCoinTowardTheRiderForSixSecondsAndSpeedUpShowsItsParticles()
    {
        ride(0, 0);
        // The last coin found is the far one watched below.
        GameObject far = GameObject.FindGameObjectsWithTag("coin").Last();
        float before = far.transform.position.z;
        // The magnet enables the magnet component on every coin, and that pulls the far coin about
        // 30 units back along z in 1 s.
        enter("magnet");
        Assert.Equal(1, gsh.megnetCounter);
        Assert.All(GameObject.FindGameObjectsWithTag("coin"), c => Assert.True(c.GetComponent<magnet>().enabled));
        Engine.Run(1f);
        Assert.InRange(far.transform.position.z, before - 30.5f, before - 29.5f);
        // 6.1 s after the pickup every magnet component is off, and the far coin stays still for
        // the next second.
        Engine.Run(5.1f);
        Assert.All(GameObject.FindGameObjectsWithTag("coin"), c => Assert.False(c.GetComponent<magnet>().enabled));
        before = far.transform.position.z;
        Engine.Run(1f);
        Assert.Equal(before, far.transform.position.z);

        // At 45 a speed pickup adds nothing, but it is counted and shows its particles; 6.1 s
        // later those are gone and the speed is still 45.
        enter("speed");
        Assert.Equal((1, 45f), (gsh.speedUpCounter, rider.Movespeed));
        Assert.True(rider.speedparticles.activeSelf);
        Engine.Run(6.1f);
        Assert.Equal(45f, rider.Movespeed);
        Assert.False(rider.speedparticles.activeSelf);
    }

    [Fact]
    public void SpeedUpAddsTenBelowFortyAndIsTakenOffAboveFortyFive()
    {
        ride(0, 0);
        // The obstacle drops 45 to 30, and the speed pickup, taken below 40, adds 10 for 40.
        collide("hardles");
        enter("speed");
        Assert.Equal(40f, rider.Movespeed);
        // At 5.1 s the obstacle's 15 comes back (55). At 6.1 s the speed-up ends and, being above
        // 45, loses its 10, back to 45.
        Engine.Run(5.1f);
        Assert.Equal(55f, rider.Movespeed);
        Engine.Run(1f);
        Assert.Equal(45f, rider.Movespeed);
    }

    [Fact]
    public void ObstaclesSlowByFifteenFromThirtyUpAndGiveItBackAfterFiveSeconds()
    {
        ride(0, 0);
        // The first obstacle takes 45 to 30 and shows the splash.
        collide("hardles");
        Assert.Equal(30f, rider.Movespeed);
        Assert.True(gsh.watersplash.activeSelf);
        Engine.Run(1f);
        // A second obstacle 1 s later, still at 30, takes the speed to 15; a third at 15 is below
        // thirty and changes nothing.
        collide("bucket");
        Assert.Equal(15f, rider.Movespeed);
        collide("hardles");
        Assert.Equal(15f, rider.Movespeed);
        // 5.1 s after the first obstacle its 15 returns (30) and the splash hides. A second later
        // the bucket's 15 returns (45), and the hit that slowed nothing gives nothing back.
        Engine.Run(4.1f);
        Assert.Equal(30f, rider.Movespeed);
        Assert.False(gsh.watersplash.activeSelf);
        Engine.Run(1f);
        Assert.Equal(45f, rider.Movespeed);
    }

    [Fact]
    public void TheFinishTicksTheMetGoalAndShowsLevelComplete()
    {
        ride(0, 0);
        // 25 coins make 250 in mode 0.
        coins(25);
        enter("end");
        // The finish plays jump, sets speed 20, slows time to 0.9, switches to the level model's
        // camera and ticks the coin goal; level complete shows 2 s later.
        Assert.Equal(("jump", 20f, 0.9f), (rider.anim.playing, rider.Movespeed, Time.timeScale));
        Assert.Equal((false, true, false), (rider.Cam.activeSelf, LevelModel_Handler.lvl.Cam.activeSelf, rider.part1.activeSelf));
        Assert.True(ticked(gsh.coinmark));
        Engine.Run(2f);
        Assert.Equal((true, false), (gsh.levelComplete.activeSelf, gsh.levelFailed.activeSelf));
    }

    [Fact]
    public void AGoalEqualToItsThresholdIsNotMetAndTheLevelFailsAfterOneAndAHalfSeconds()
    {
        ride(1, 0);
        // 14 coins make 140, which equals this goal's threshold and so leaves it unticked.
        coins(14);
        enter("end");
        Assert.False(ticked(gsh.coinmark));
        // Nothing shows after 1.3 s; by 1.8 s level failed shows and level complete does not.
        Engine.Run(1.3f);
        Assert.False(gsh.levelComplete.activeSelf);
        Engine.Run(0.5f);
        Assert.Equal((false, true), (gsh.levelComplete.activeSelf, gsh.levelFailed.activeSelf));
    }

    [Fact]
    public void AFailedFinishTicksOnlyTheGoalsThatWereMetInBothModes()
    {
        ride(1, 2);
        // 460 coins meet the coin goal, but the level fails, so only the failure mark coinmarkf is
        // ticked while xmarkf and both success marks stay clear.
        coins(46);
        enter("end");
        Assert.Equal((true, false, false, false), (ticked(gsh.coinmarkf), ticked(gsh.xmarkf), ticked(gsh.coinmark), ticked(gsh.xmark)));

        // The constructor ran once for this whole method, so the scene is unloaded and timeScale,
        // left at 0.9 by the finish, is reset by hand before the second ride; ride overwrites the
        // saved mode.
        Engine.Unload();
        Time.timeScale = 1f;
        ride(0, 13);
        // The magnet and speed goals are met, but 100 coins miss the coin goal, and the level
        // fails 2 s later.
        enter("magnet");
        enter("speed");
        coins(10);
        enter("end");
        Assert.Equal((true, true, false), (ticked(gsh.magmarkf), ticked(gsh.speedmarkf), ticked(gsh.coinmarkf)));
        Engine.Run(2f);
        Assert.True(gsh.levelFailed.activeSelf);
    }

    [Fact]
    public void ModeOneLevelThreeTicksBothCoinsAndMagnet()
    {
        // Mode 1 level 3 has two goals; 250 coins plus a magnet meet both, and the level
        // completes.
        ride(1, 3);
        coins(25);
        enter("magnet");
        enter("end");
        Assert.Equal((true, true), (ticked(gsh.coinmark), ticked(gsh.magmark)));
        Engine.Run(2f);
        Assert.True(gsh.levelComplete.activeSelf);
    }

    [Fact]
    public void FallingOffAfterACheckpointWithThreeHundredCoinsRespawnsAtTheLastOne()
    {
        ride(0, 0);
        // Each checkpoint raises the saved checkpoint count, here to 2.
        enter("checkPoint");
        enter("checkPoint");
        Assert.Equal(2, PlayerPrefs.GetInt("checkpoint"));
        // 300 coins are enough to respawn: death plays, the rider is still short of z 500 at 2.9
        // s, and at 3.1 s it is enabled again at z 600 to 610 with coins reset to 0 and no
        // failure.
        coins(30);
        enter("over");
        Assert.Equal("death", rider.anim.playing);
        Engine.Run(2.9f);
        Assert.True(rider.transform.position.z < 500f);
        Engine.Run(0.2f);
        Assert.True(rider.enabled);
        Assert.InRange(rider.transform.position.z, 600f, 610f);
        Assert.Equal(0, gsh.coinCounter);
        Assert.False(gsh.levelFailed.activeSelf);
    }

    [Fact]
    public void FallingOffWithTooFewCoinsFailsTheLevelAndResetsTheCounters()
    {
        ride(0, 0);
        enter("checkPoint");
        enter("speed");
        enter("magnet");
        enter("xx");
        // With the doubler on, the 14 coins make 280, below the 300 that respawned above, so the
        // fall fails at once and zeroes all four counters; the rider stays disabled past 3 s.
        coins(14);
        enter("over");
        Assert.True(gsh.levelFailed.activeSelf);
        Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { gsh.coinCounter, gsh.megnetCounter, gsh.speedUpCounter, gsh.xCounter });
        Engine.Run(3.1f);
        Assert.False(rider.enabled);
    }

    [Fact]
    public void WaterSetsTheSlideFlagAndParticlesAndTheWaterfallAndSplashShow()
    {
        ride(0, 0);
        // Leaving the water trigger clears onSlide and staying in it sets it, while the collision
        // messages turn waterparticle on and off the same way.
        enter("water", "OnTriggerExit");
        Assert.False(rider.onSlide);
        enter("water", "OnTriggerStay");
        Assert.True(rider.onSlide);
        collide("water", "OnCollisionStay");
        Assert.True(rider.waterparticle.activeSelf);
        collide("water", "OnCollisionExit");
        Assert.False(rider.waterparticle.activeSelf);
        // The waterfall trigger shows every object in gsh.waterfall.
        enter("waterfall");
        Assert.All(gsh.waterfall, w => Assert.True(w.activeSelf));

        // partwork disables the rider, plays the water sound and places the jump particle at the
        // rider, which then does not move for 1 s.
        enter("partwork");
        Assert.False(rider.enabled);
        Assert.True(rider.watersound.isPlaying);
        Assert.True(gsh.jumpparticle.gameObject.activeSelf);
        Vector3 at = rider.transform.position;
        Assert.Equal(at, gsh.jumpparticle.position);
        Engine.Run(1f);
        Assert.Equal(at, rider.transform.position);
    }
}
