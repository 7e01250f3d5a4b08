/*
 * Moves a rider down a slide and settles each run's outcome. FixedUpdate pushes the object forward
 * at Movespeed and turns it either from the accelerometer or from the right/left flags. Update
 * copies the pickup counters held on GameplayScript_Handler.gsh into their text labels. Trigger
 * and collision callbacks apply pickups, slowdowns, checkpoints and deaths, and timed coroutines
 * undo each temporary effect. On the end trigger the counters are tested against goals chosen by
 * the saved mode and the selected level, and the result is reported either at once or after a
 * short delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Start reads both GameplayScript_Handler.gsh and LevelModel_Handler.lvl, so those static handles
/// must already be assigned when this component starts.
/// </summary>
public class Controller : MonoBehaviour
{
    /// <summary>
    /// Start replaces this with the Rigidbody on this object, so any value assigned in the
    /// Inspector is discarded.
    /// </summary>
    public Rigidbody rb;


    /// <summary>
    /// Degrees per second of yaw while steering by tilt. FixedUpdate multiplies it by the step
    /// time, so 35 gives 0.7 degrees per 0.02 s step. It keeps its Inspector value until
    /// initializationwork sets 35, four seconds after start.
    /// </summary>
    public float tiltTurning;
    /// <summary>
    /// Degrees per second of yaw while a right or left flag is held. initializationwork sets it to
    /// 45, which gives 0.9 degrees per 0.02 s step.
    /// </summary>
    public float uiTurning;
    /// <summary>
    /// Chooses accelerometer steering in FixedUpdate, and while it is true the right and left flags
    /// are ignored. tiltwork sets it and Buttonwork clears it.
    /// </summary>
    public bool tilt;
    /// <summary>
    /// Button steering flags, read only when tilt is false. If both are true, right wins because it
    /// is tested first.
    /// </summary>
    public bool right;
    public bool left;
    /// <summary>
    /// Record which way the last tilt turn went, so that FixedUpdate knows which animator bool to
    /// clear when the device returns to centre. After a turn at most one of the pair is true, and
    /// upwork clears both half a second after the return.
    /// </summary>
    public bool tiltR;
    public bool tiltL;
    public bool tiltF;
    /// <summary>
    /// While true, each coin is worth 20 instead of 10 and also adds to XxCoinCounter. An "xx"
    /// pickup sets it, and xxoff clears it six seconds after the latest pickup.
    /// </summary>
    public bool xx;
    public bool rotationset;
    /// <summary>
    /// True while the object is inside a trigger tagged "water" and false after it leaves one.
    /// Start sets it true before any trigger has been seen.
    /// </summary>
    public bool onSlide;
    public bool turnworking;
    /// <summary>
    /// While true, every coin also adds 10 to MagnetCoinCounter, which several level goals test. A
    /// magnet pickup sets it and magnetOff clears it.
    /// </summary>
    public bool magcountwork;
    /// <summary>
    /// Forward speed in units per second, set to 45 by initializationwork. Hits subtract 15 and
    /// give it back after 5 s, speed pickups add 10 only while it is below 40, and the end trigger
    /// sets it to 20.
    /// </summary>
    public float Movespeed;
    public GameObject part;
    /// <summary>
    /// The end trigger switches part1 off.
    /// </summary>
    public GameObject part1;
    /// <summary>
    /// At the end trigger Cam is switched off and lastcam on. Start overwrites lastcam with
    /// LevelModel_Handler.lvl.Cam.
    /// </summary>
    public GameObject Cam;
    public GameObject lastcam;
    /// <summary>
    /// Start resolves this to a costume child of the selected character. Its Animator becomes anim,
    /// so that object must carry one.
    /// </summary>
    public GameObject CurrentPlayer;
    /// <summary>
    /// Start activates only one of these, depending on the saved spawnPlank choice, and leaves the
    /// other as assigned.
    /// </summary>
    public GameObject CurrentTube;
    public GameObject CurrentPlank;
    /// <summary>
    /// Button steering UI. tiltwork hides it and shows titloffButton, Buttonwork does the reverse,
    /// and both methods leave tiltonButton in the opposite state to titloffButton.
    /// </summary>
    public GameObject control;
    public GameObject titloffButton;
    public GameObject tiltonButton;
    /// <summary>
    /// waterparticle follows contact with colliders tagged "water". A speed pickup shows
    /// speedparticles and speedOff or normal hides them. Xparticle is on while the xx flag is set.
    /// </summary>
    public GameObject waterparticle;
    public GameObject speedparticles;
    public GameObject Xparticle;
    public AudioSource coinSound;
    public AudioSource jumpsound;
    public AudioSource watersound;
    /// <summary>
    /// Start takes this from CurrentPlayer. The code drives its MoveLeft and MoveRight bools and
    /// its jump and death states.
    /// </summary>
    public Animator anim;
    /// <summary>
    /// Each coin touched is moved to this position, then destroyed one second later.
    /// </summary>
    public Transform target;
    public float speed;
    /// <summary>
    /// Update recomputes this every frame as speed times the frame time, and the coin branch passes
    /// it as the step to MoveTowards.
    /// </summary>
    public float step;
    /// <summary>
    /// Start indexes these with saved PlayerPrefs values, and an index outside an array throws
    /// there. The chosen Players entry also needs a child at the saved costume index.
    /// </summary>
    public GameObject[] Players;
    public GameObject[] Tubes;
    public GameObject[] Planks;
    public GameObject locationcheck;
    public float hoverForce;
    public GameObject bkt;
    /// <summary>
    /// Its GameObject is registered as LevelModel_Handler.lvl.CurrentPlayer, and the jump particle
    /// is placed at its position on a partwork trigger.
    /// </summary>
    public Transform thisone;
    /// <summary>
    /// Start overwrites this with GameplayScript_Handler.gsh.jumpparticle.
    /// </summary>
    public Transform jumpparticle;
    /// <summary>
    /// initializationwork switches this on once the four-second start-up delay has passed.
    /// </summary>
    public GameObject startparticlework;
    /// <summary>
    /// Only a completed mode 1 level 0, 1 or 2 sets coinsmark true.
    /// </summary>
    public bool coinsmark;
    public bool speedmark;
    public bool magnetMark;
    public bool xMark;
    public bool magcoinMarks;
    public bool xCoinmark;
    /// <summary>
    /// initializationwork switches this off three seconds after Start.
    /// </summary>
    public GameObject camm;

    /// <summary>
    /// Static handle to the first Controller that runs Awake. Unity's == treats a destroyed object
    /// as null, so an instance in a newly loaded scene takes over once the previous one is gone. A
    /// second live instance leaves the field pointing at the first.
    /// </summary>
    public static Controller cntl;
    private void Awake()
    {
        if (cntl == null)
        {
            cntl = this;
        }
    }

    /// <summary>
    /// Start must resolve CurrentPlayer before reading anim from it. The gsh and lvl singletons
    /// must already be assigned, because their fields are read and written here.
    /// </summary>
    private void Start()
    {
        // The coroutine returns at its first wait, so the selections below happen in this same
        // frame and the speed settings arrive four seconds later.
        StartCoroutine(initializationwork());
        // Picks the character by its saved index, which defaults to 0. The next line replaces it
        // with its child at the saved costume index, so CurrentPlayer ends up as the costume
        // object rather than the character root.
        CurrentPlayer = Players[PlayerPrefs.GetInt("currentSelectedPlayer", 0)];
        CurrentPlayer = CurrentPlayer.transform.GetChild(PlayerPrefs.GetInt("currentSelectedCostume", 0)).gameObject;


        CurrentPlayer.SetActive(true);
        // Only the exact stored text Yes selects a plank, and a missing key or any other text
        // falls through to a tube. Both indexes default to 0 when nothing is saved.
        if (PlayerPrefs.GetString("spawnPlank").Equals("Yes"))
        {
            CurrentPlank  = Planks[PlayerPrefs.GetInt("currentSelectedPlank")];
            CurrentPlank.SetActive(true);
            
        }
        else
        {
            CurrentTube = Tubes[PlayerPrefs.GetInt("currentSelectedTube")];
            CurrentTube.SetActive(true);
        }
     
        rb = GetComponent<Rigidbody>();
        anim = CurrentPlayer.GetComponent<Animator>();
        // Pulls shared scene objects from the singletons, replacing any Inspector values, and then
        // publishes thisone to the level handler.
        jumpparticle = GameplayScript_Handler.gsh.jumpparticle;
        lastcam = LevelModel_Handler.lvl.Cam;
        LevelModel_Handler.lvl.CurrentPlayer = thisone.gameObject;
        onSlide = true;
    }
    /// <summary>
    /// Start-up sequence timed in scaled seconds: camm goes after 3 s, and the run speeds and start
    /// particles are set at 4 s. Until then Movespeed and both turning rates keep their Inspector
    /// values, and FixedUpdate uses those values meanwhile.
    /// </summary>
    IEnumerator initializationwork()
    {
        yield return new WaitForSeconds(3f);
        camm.SetActive(false);
        yield return new WaitForSeconds(1f);
        Movespeed = 45;
        uiTurning = 45f;
        tiltTurning = 35f;
        startparticlework.SetActive(true);

    }
    // Update is called once per frame
    void Update()
    {
        // step is recalculated every frame, so the coin move in OnTriggerEnter uses the current
        // frame time.
        step = speed * Time.deltaTime;
        // Copies the four pickup counters into their labels every frame, so the UI lags the
        // counters by at most one frame. MagnetCoinCounter and XxCoinCounter are not shown here.
        GameplayScript_Handler.gsh.showCoin.text = GameplayScript_Handler.gsh.coinCounter.ToString();
        GameplayScript_Handler.gsh.showMegnet.text = GameplayScript_Handler.gsh.megnetCounter.ToString();
        GameplayScript_Handler.gsh.showXX.text = GameplayScript_Handler.gsh.xCounter.ToString();
        GameplayScript_Handler.gsh.showSpeedUp.text = GameplayScript_Handler.gsh.speedUpCounter.ToString();

    }
    /// <summary>
    /// Called by name through Invoke half a second after the device returns to centre or button
    /// steering is chosen. Clearing both flags stops the centre checks in FixedUpdate from firing
    /// again.
    /// </summary>
    void upwork()
    { tiltL = false; tiltR = false; }
    /// <summary>
    /// Runs on the physics step, where Time.deltaTime yields the fixed step. Forward motion is
    /// applied every step. Turning uses tilt when it is enabled, otherwise the right flag,
    /// otherwise the left flag.
    /// </summary>
    void FixedUpdate()
    {
        
        // Translate defaults to local space, so this moves along the object's own forward axis. At
        // Movespeed 45 and a 0.02 s step that is 0.9 units per step.
        transform.Translate(Vector3.forward * Movespeed * Time.deltaTime);


        if (tilt)
        {
            // Readings above 0.2 g or below -0.2 g turn the rider, and readings strictly between
            // them count as centred; exactly ±0.2 does neither. A tilt of 0.5 turns about up by
            // tiltTurning times the step each step and sets MoveLeft, and tiltR records the
            // direction.
            if (Input.acceleration.x > 0.2f)
            {
                transform.Rotate(Vector3.up * Time.deltaTime, tiltTurning * Time.deltaTime);
                tiltR = true; tiltL = false;
                 anim.SetBool("MoveLeft", true);
            }
            // The opposite tilt turns the other way and sets MoveRight. Neither turn clears the
            // other direction's animator bool, so that is left to the centre checks below.
            if (Input.acceleration.x < -0.2f)
            {
                transform.Rotate(Vector3.down * Time.deltaTime, tiltTurning * Time.deltaTime);
                anim.SetBool("MoveRight", true);
                tiltR = false; tiltL = true;
            }
            // A centred reading after a rightward tilt clears MoveLeft now and queues upwork.
            // tiltR stays true for that half second, so every centred step until upwork runs
            // queues another call.
            if (Input.acceleration.x < 0.2f)
            {
                if (Input.acceleration.x > -0.2f)
                { if (tiltR == true && tiltL != true) { Invoke("upwork", .5f); anim.SetBool("MoveLeft", false); } }
            }
            // Same check for a leftward tilt, clearing MoveRight. The two flags are not both true
            // after a turn, so at most one of these two blocks acts per step.
            if (Input.acceleration.x < 0.2f)
            {
                if (Input.acceleration.x > -0.2f)
                { if (tiltL == true && tiltR != true) { Invoke("upwork", .5f); anim.SetBool("MoveRight", false); } }
            }
        }
        else if (right)

        {
            // Button turning at uiTurning degrees per second. Unlike tilt turning, it sets no
            // animator bool.
            transform.Rotate(Vector3.up * Time.deltaTime, uiTurning * Time.deltaTime);
        }
        else if (left)
        {
            transform.Rotate(Vector3.down * Time.deltaTime, uiTurning * Time.deltaTime);
        }
    }

    /// <summary>
    /// Stay keeps setting onSlide true while the object overlaps water, and Exit clears it on
    /// leaving any one water trigger. With overlapping water triggers, leaving one clears the flag
    /// until the next Stay call.
    /// </summary>
    private void OnTriggerStay(Collider col)
    {
        if (col.gameObject.CompareTag("water"))
        {
            onSlide = true;
        }
    }
    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.CompareTag("water"))
        {
            onSlide = false;
        }
    }
    /// <summary>
    /// Dispatches on the other collider's tag. Coin, xx, speed and magnet are separate checks, and
    /// the remaining tags chain off the magnet check as else-ifs, so a single tag runs only one
    /// branch.
    /// </summary>
    private void OnTriggerEnter(Collider col)
    {
      
            if (col.gameObject.CompareTag("coin"))
            {
              

                // The coin counts at once but is removed only after one second. Because
                // MoveTowards goes from target to target, it returns target.position, so the coin
                // jumps straight there whatever step holds.
                coinSound.Play();
                col.transform.position = Vector3.MoveTowards(target.position, target.position, step);
                Destroy(col.gameObject, 1.0f);
                // A coin is worth 20 with the multiplier on, also added to XxCoinCounter, and 10
                // otherwise. With both multiplier and magnet active, one coin adds 20 to
                // coinCounter and 10 to MagnetCoinCounter.
                if (xx == true)
                {
                    GameplayScript_Handler.gsh.coinCounter += 20;
                    GameplayScript_Handler.gsh.XxCoinCounter += 20;
                }
                else
                    GameplayScript_Handler.gsh.coinCounter += 10;

                if (magcountwork == true)
                {
                    GameplayScript_Handler.gsh.MagnetCoinCounter += 10;
                }
            }
            // The multiplier pickup is only deactivated, not destroyed, and xCounter counts these
            // pickups for the end-of-level goals.
            if (col.gameObject.CompareTag("xx"))
            {
                Xparticle.SetActive(true);
                GameplayScript_Handler.gsh.xCounter++;
                col.gameObject.SetActive(false);
                xx = true;
                // Stopping by name affects only coroutines started by name, which is why xxoff is
                // started with a string. Together the two calls restart the six-second timer.
                StopCoroutine("xxoff");
                StartCoroutine("xxoff");
            }
            // A speed pickup always counts toward the goals but adds 10 only below 40; for
            // example, after a hit has dropped 45 to 30 it gives 40. speedOff starts on every
            // pickup and is never stopped, so each pickup schedules its own check six seconds
            // later.
            if (col.gameObject.CompareTag("speed"))
            {
                col.gameObject.SetActive(false);

                speedparticles.SetActive(true);
                GameplayScript_Handler.gsh.speedUpCounter++;
                if (Movespeed < 40)
                { Movespeed = Movespeed + 10; }
                StartCoroutine(speedOff());

            }

            // Enables the magnet component on every active coin found at this moment, so coins
            // activated later are left out. Each coin must carry a magnet component, or
            // GetComponent returns null and the loop throws.
            if (col.gameObject.CompareTag("magnet"))
            {

                col.gameObject.SetActive(false);
                GameplayScript_Handler.gsh.megnetCounter++;
                magcountwork = true;
                GameObject[] coins = GameObject.FindGameObjectsWithTag("coin");

                foreach (GameObject coin in coins)

                {
                    coin.GetComponent<magnet>().enabled = true;
                    print(coin);
                }
                // Restarts the six-second magnetOff timer from this pickup, the same way as for
                // xxoff.
                StopCoroutine("magnetOff");
                StartCoroutine("magnetOff");

            }

            else if (col.gameObject.CompareTag("end"))
            {
                // End of run: slows to 20, swaps to the final camera and runs time at 0.9, then
                // grades the run. Goals are read from the counters on gsh and compared strictly,
                // so a 140-coin goal needs at least 150 with 10-point coins.
                anim.Play("jump");
                Movespeed = 20;
                Cam.SetActive(false);
                lastcam.SetActive(true);
                part1.SetActive(false);
                Time.timeScale = 0.9f;

                // Mode 1 goals by level. On success the plain mark sprites are set and completion
                // is reported at once. On failure the f-suffixed sprites mark any goals met, and
                // overworkdelay reports failure 1.5 s later. A level outside 0 to 19 reports
                // nothing here.
                if (PlayerPrefs.GetInt("mode") == 1)
                {
                    if (GameplayScript_Handler.gsh.selectedLevel == 0)
                    {
                        print(GameplayScript_Handler.gsh.coinCounter);
                        // Level 0 needs more than 140 coins: 15 single coins (150) pass, 14 (140)
                        // fail, and 8 doubled coins (160) also pass.
                        if (GameplayScript_Handler.gsh.coinCounter > 140)
                        {
                            GameplayScript_Handler.gsh.coinmark.sprite = GameplayScript_Handler.gsh.checkon;
                            coinsmark = true;
                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);
                        }
                        else { StartCoroutine(overworkdelay()); }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 1)
                    {
                        if (GameplayScript_Handler.gsh.coinCounter > 190)
                        {
                            GameplayScript_Handler.gsh.coinmark.sprite = GameplayScript_Handler.gsh.checkon;
                            coinsmark = true;
                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);
                        }
                        else { StartCoroutine(overworkdelay()); }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 2)
                    {
                        // Level 2 needs both more than 450 coins and at least one multiplier
                        // pickup. On failure each goal that was met still gets its f mark.
                        if (GameplayScript_Handler.gsh.coinCounter > 450 && GameplayScript_Handler.gsh.xCounter > 0)
                        {
                            GameplayScript_Handler.gsh.coinmark.sprite = GameplayScript_Handler.gsh.checkon;
                            GameplayScript_Handler.gsh.xmark.sprite = GameplayScript_Handler.gsh.checkon;
                            coinsmark = true;
                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else
                        {
                            if (GameplayScript_Handler.gsh.coinCounter > 450)
                            { GameplayScript_Handler.gsh.coinmarkf.sprite = GameplayScript_Handler.gsh.checkon; }
                            if (GameplayScript_Handler.gsh.xCounter > 0)
                            { GameplayScript_Handler.gsh.xmarkf.sprite = GameplayScript_Handler.gsh.checkon; }
                            StartCoroutine(overworkdelay());
                        }

                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 3)
                    {
                        // Level 3 needs more than 240 coins and at least one magnet pickup.
                        if (GameplayScript_Handler.gsh.coinCounter > 240 && GameplayScript_Handler.gsh.megnetCounter > 0)
                        {
                            GameplayScript_Handler.gsh.coinmark.sprite = GameplayScript_Handler.gsh.checkon;
                            GameplayScript_Handler.gsh.magmark.sprite = GameplayScript_Handler.gsh.checkon;

                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else
                        {
                            if (GameplayScript_Handler.gsh.coinCounter > 240)
                            { GameplayScript_Handler.gsh.coinmarkf.sprite = GameplayScript_Handler.gsh.checkon; }
                            if (GameplayScript_Handler.gsh.megnetCounter > 0)
                            { GameplayScript_Handler.gsh.magmarkf.sprite = GameplayScript_Handler.gsh.checkon; }
                            StartCoroutine(overworkdelay());
                        }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 4)
                    {
                        // Levels 4, 5 and 9 test coins alone, above 240, 260 and 340 respectively.
                        if (GameplayScript_Handler.gsh.coinCounter > 240)
                        {
                            GameplayScript_Handler.gsh.coinmark.sprite = GameplayScript_Handler.gsh.checkon;

                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else { StartCoroutine(overworkdelay()); }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 5)
                    {
                        if (GameplayScript_Handler.gsh.coinCounter > 260)
                        {
                            GameplayScript_Handler.gsh.coinmark.sprite = GameplayScript_Handler.gsh.checkon;

                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else { StartCoroutine(overworkdelay()); }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 6)
                    {
                        // Level 6 needs more than 590 coins and at least one multiplier pickup.
                        if (GameplayScript_Handler.gsh.coinCounter > 590 && GameplayScript_Handler.gsh.xCounter > 0)
                        {
                            GameplayScript_Handler.gsh.coinmark.sprite = GameplayScript_Handler.gsh.checkon;
                            GameplayScript_Handler.gsh.xmark.sprite = GameplayScript_Handler.gsh.checkon;

                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else
                        {
                            if (GameplayScript_Handler.gsh.coinCounter > 590)
                            { GameplayScript_Handler.gsh.coinmarkf.sprite = GameplayScript_Handler.gsh.checkon; }
                            if (GameplayScript_Handler.gsh.xCounter > 0)
                            {
                                GameplayScript_Handler.gsh.xmarkf.sprite = GameplayScript_Handler.gsh.checkon;
                            }
                            StartCoroutine(overworkdelay());
                        }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 7)
                    {
                        // Levels 7 and 8 share the same goals: more than 790 coins and at least
                        // two multiplier pickups (xCounter above 1).
                        if (GameplayScript_Handler.gsh.coinCounter > 790 && GameplayScript_Handler.gsh.xCounter > 1)
                        {
                            GameplayScript_Handler.gsh.coinmark.sprite = GameplayScript_Handler.gsh.checkon;
                            GameplayScript_Handler.gsh.xmark.sprite = GameplayScript_Handler.gsh.checkon;

                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else
                        {
                            if (GameplayScript_Handler.gsh.coinCounter > 790)
                            { GameplayScript_Handler.gsh.coinmarkf.sprite = GameplayScript_Handler.gsh.checkon; }
                            if (GameplayScript_Handler.gsh.xCounter > 1)
                            {
                                GameplayScript_Handler.gsh.xmarkf.sprite = GameplayScript_Handler.gsh.checkon;
                            }
                            StartCoroutine(overworkdelay());
                        }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 8)
                    {
                        if (GameplayScript_Handler.gsh.coinCounter > 790 && GameplayScript_Handler.gsh.xCounter > 1)
                        {
                            GameplayScript_Handler.gsh.coinmark.sprite = GameplayScript_Handler.gsh.checkon;
                            GameplayScript_Handler.gsh.xmark.sprite = GameplayScript_Handler.gsh.checkon;

                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else
                        {
                            if (GameplayScript_Handler.gsh.coinCounter > 790)
                            { GameplayScript_Handler.gsh.coinmarkf.sprite = GameplayScript_Handler.gsh.checkon; }
                            if (GameplayScript_Handler.gsh.xCounter > 1)
                            {
                                GameplayScript_Handler.gsh.xmarkf.sprite = GameplayScript_Handler.gsh.checkon;
                            }
                            StartCoroutine(overworkdelay());
                        }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 9)
                    {
                        if (GameplayScript_Handler.gsh.coinCounter > 340)
                        {
                            GameplayScript_Handler.gsh.coinmark.sprite = GameplayScript_Handler.gsh.checkon;

                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else { StartCoroutine(overworkdelay()); }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 10)
                    {
                        // Level 10 counts only coins collected while the magnet was active.
                        // MagnetCoinCounter gains 10 per coin, so at least 25 such coins (250) are
                        // needed.
                        if (GameplayScript_Handler.gsh.MagnetCoinCounter > 240)
                        {
                            GameplayScript_Handler.gsh.coinbymagmark.sprite = GameplayScript_Handler.gsh.checkon;

                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else { StartCoroutine(overworkdelay()); }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 11)
                    {
                        // Level 11 needs more than 340 magnet-time points and at least two
                        // multiplier pickups.
                        if (GameplayScript_Handler.gsh.MagnetCoinCounter > 340 && GameplayScript_Handler.gsh.xCounter > 1)
                        {
                            GameplayScript_Handler.gsh.coinbymagmark.sprite = GameplayScript_Handler.gsh.checkon;
                            GameplayScript_Handler.gsh.xmark.sprite = GameplayScript_Handler.gsh.checkon;

                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else
                        {
                            if (GameplayScript_Handler.gsh.MagnetCoinCounter > 340)
                            { GameplayScript_Handler.gsh.coinbymagmarkf.sprite = GameplayScript_Handler.gsh.checkon; }
                            if (GameplayScript_Handler.gsh.xCounter > 1)
                            {
                                GameplayScript_Handler.gsh.xmarkf.sprite = GameplayScript_Handler.gsh.checkon;
                            }
                            StartCoroutine(overworkdelay());
                        }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 12)
                    {
                        // Level 12 needs more than 990 coins and at least three multiplier
                        // pickups.
                        if (GameplayScript_Handler.gsh.coinCounter > 990 && GameplayScript_Handler.gsh.xCounter > 2)
                        {
                            GameplayScript_Handler.gsh.coinmark.sprite = GameplayScript_Handler.gsh.checkon;
                            GameplayScript_Handler.gsh.xmark.sprite = GameplayScript_Handler.gsh.checkon;

                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else
                        {
                            if (GameplayScript_Handler.gsh.coinCounter > 990)
                            { GameplayScript_Handler.gsh.coinmarkf.sprite = GameplayScript_Handler.gsh.checkon; }
                            if (GameplayScript_Handler.gsh.xCounter > 2)
                            {
                                GameplayScript_Handler.gsh.xmarkf.sprite = GameplayScript_Handler.gsh.checkon;
                            }
                            StartCoroutine(overworkdelay());
                        }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 13)
                    {
                        // Levels 13 and 15 test magnet pickups alone: at least two for level 13
                        // and at least three for level 15.
                        if (GameplayScript_Handler.gsh.megnetCounter > 1)
                        {
                            GameplayScript_Handler.gsh.magmark.sprite = GameplayScript_Handler.gsh.checkon;

                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else { StartCoroutine(overworkdelay()); }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 14)
                    {
                        // Level 14 needs more than 440 magnet-time points and at least three
                        // multiplier pickups.
                        if (GameplayScript_Handler.gsh.MagnetCoinCounter > 440 && GameplayScript_Handler.gsh.xCounter > 2)
                        {
                            GameplayScript_Handler.gsh.coinbymagmark.sprite = GameplayScript_Handler.gsh.checkon;
                            GameplayScript_Handler.gsh.xmark.sprite = GameplayScript_Handler.gsh.checkon;

                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else
                        {
                            if (GameplayScript_Handler.gsh.MagnetCoinCounter > 440)
                            { GameplayScript_Handler.gsh.coinbymagmarkf.sprite = GameplayScript_Handler.gsh.checkon; }
                            if (GameplayScript_Handler.gsh.xCounter > 2)
                            {
                                GameplayScript_Handler.gsh.xmarkf.sprite = GameplayScript_Handler.gsh.checkon;
                            }
                            StartCoroutine(overworkdelay());
                        }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 15)
                    {
                        if (GameplayScript_Handler.gsh.megnetCounter > 2)
                        {
                            GameplayScript_Handler.gsh.magmark.sprite = GameplayScript_Handler.gsh.checkon;

                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else { StartCoroutine(overworkdelay()); }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 16)
                    {
                        // Level 16 has the same goal as level 10: more than 240 magnet-time
                        // points.
                        if (GameplayScript_Handler.gsh.MagnetCoinCounter > 240)
                        {
                            GameplayScript_Handler.gsh.coinbymagmark.sprite = GameplayScript_Handler.gsh.checkon;

                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else { StartCoroutine(overworkdelay()); }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 17)
                    {
                        // Level 17 needs at least three magnet pickups and more than 590
                        // magnet-time points.
                        if (GameplayScript_Handler.gsh.megnetCounter > 2 && GameplayScript_Handler.gsh.MagnetCoinCounter > 590)
                        {
                            GameplayScript_Handler.gsh.magmark.sprite = GameplayScript_Handler.gsh.checkon;
                            GameplayScript_Handler.gsh.coinbymagmark.sprite = GameplayScript_Handler.gsh.checkon;

                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else
                        {
                            if (GameplayScript_Handler.gsh.megnetCounter > 2)
                            { GameplayScript_Handler.gsh.magmarkf.sprite = GameplayScript_Handler.gsh.checkon; }
                            if (GameplayScript_Handler.gsh.MagnetCoinCounter > 590)
                            {
                                GameplayScript_Handler.gsh.coinbymagmarkf.sprite = GameplayScript_Handler.gsh.checkon;
                            }


                            StartCoroutine(overworkdelay());
                        }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 18)
                    {
                        // Level 18 needs more than 1490 coins, which means at least 150 single
                        // coins.
                        if (GameplayScript_Handler.gsh.coinCounter > 1490)
                        {
                            GameplayScript_Handler.gsh.coinmark.sprite = GameplayScript_Handler.gsh.checkon;

                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else { StartCoroutine(overworkdelay()); }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 19)
                    {
                        // Level 19 needs more than 1590 coins and at least three multiplier
                        // pickups.
                        if (GameplayScript_Handler.gsh.coinCounter > 1590 && GameplayScript_Handler.gsh.xCounter > 2)
                        {
                            GameplayScript_Handler.gsh.coinmark.sprite = GameplayScript_Handler.gsh.checkon;
                            GameplayScript_Handler.gsh.xmark.sprite = GameplayScript_Handler.gsh.checkon;

                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else
                        {
                            if (GameplayScript_Handler.gsh.coinCounter > 1590)
                            { GameplayScript_Handler.gsh.coinmarkf.sprite = GameplayScript_Handler.gsh.checkon; }
                            if (GameplayScript_Handler.gsh.xCounter > 2)
                            {
                                GameplayScript_Handler.gsh.xmarkf.sprite = GameplayScript_Handler.gsh.checkon;
                            }
                            StartCoroutine(overworkdelay());
                        }
                    }

                }


                // Mode 0 goals, graded the same way. This is a separate if rather than an else,
                // but the saved mode cannot be both 0 and 1, so at most one table runs.
                if (PlayerPrefs.GetInt("mode") == 0)
                {
                    if (GameplayScript_Handler.gsh.selectedLevel == 0)
                    {
                        // Level 0 needs more than 240 coins.
                        if (GameplayScript_Handler.gsh.coinCounter > 240)
                        {
                            GameplayScript_Handler.gsh.coinmark.sprite = GameplayScript_Handler.gsh.checkon;
                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else { StartCoroutine(overworkdelay()); }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 1)
                    {
                        // Level 1 needs only one speed pickup, whatever the coin count.
                        if (GameplayScript_Handler.gsh.speedUpCounter > 0)
                        {
                            GameplayScript_Handler.gsh.speedmark.sprite = GameplayScript_Handler.gsh.checkon;

                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else { StartCoroutine(overworkdelay()); }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 2)
                    {
                        // Levels 2, 3 and 4 each need more than 290 coins.
                        if (GameplayScript_Handler.gsh.coinCounter > 290)
                        {
                            GameplayScript_Handler.gsh.coinmark.sprite = GameplayScript_Handler.gsh.checkon;

                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else { StartCoroutine(overworkdelay()); }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 3)
                    {
                        if (GameplayScript_Handler.gsh.coinCounter > 290)
                        {
                            GameplayScript_Handler.gsh.coinmark.sprite = GameplayScript_Handler.gsh.checkon;

                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else { StartCoroutine(overworkdelay()); }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 4)
                    {
                        if (GameplayScript_Handler.gsh.coinCounter > 290)
                        {
                            GameplayScript_Handler.gsh.coinmark.sprite = GameplayScript_Handler.gsh.checkon;

                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else { StartCoroutine(overworkdelay()); }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 5)
                    {
                        // Level 5 needs more than 320 coins and at least one speed pickup.
                        if (GameplayScript_Handler.gsh.coinCounter > 320 && GameplayScript_Handler.gsh.speedUpCounter > 0)
                        {
                            GameplayScript_Handler.gsh.coinmark.sprite = GameplayScript_Handler.gsh.checkon;
                            GameplayScript_Handler.gsh.speedmark.sprite = GameplayScript_Handler.gsh.checkon;

                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else
                        {
                            if (GameplayScript_Handler.gsh.coinCounter > 320)
                            { GameplayScript_Handler.gsh.coinmarkf.sprite = GameplayScript_Handler.gsh.checkon; }
                            if (GameplayScript_Handler.gsh.speedUpCounter > 0)
                            {
                                GameplayScript_Handler.gsh.speedmarkf.sprite = GameplayScript_Handler.gsh.checkon;
                            }
                            StartCoroutine(overworkdelay());
                        }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 6)
                    {
                        // Level 6 needs more than 790 coins and at least one speed pickup.
                        if (GameplayScript_Handler.gsh.coinCounter > 790 && GameplayScript_Handler.gsh.speedUpCounter > 0)
                        {
                            GameplayScript_Handler.gsh.coinmark.sprite = GameplayScript_Handler.gsh.checkon;
                            GameplayScript_Handler.gsh.speedmark.sprite = GameplayScript_Handler.gsh.checkon;

                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else
                        {
                            if (GameplayScript_Handler.gsh.coinCounter > 790)
                            { GameplayScript_Handler.gsh.coinmarkf.sprite = GameplayScript_Handler.gsh.checkon; }
                            if (GameplayScript_Handler.gsh.speedUpCounter > 0)
                            {
                                GameplayScript_Handler.gsh.speedmarkf.sprite = GameplayScript_Handler.gsh.checkon;
                            }
                            StartCoroutine(overworkdelay());
                        }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 7)
                    {
                        // Level 7 needs more than 690 coins and at least two speed pickups.
                        if (GameplayScript_Handler.gsh.coinCounter > 690 && GameplayScript_Handler.gsh.speedUpCounter > 1)
                        {
                            GameplayScript_Handler.gsh.coinmark.sprite = GameplayScript_Handler.gsh.checkon;
                            GameplayScript_Handler.gsh.speedmark.sprite = GameplayScript_Handler.gsh.checkon;

                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else
                        {
                            if (GameplayScript_Handler.gsh.coinCounter > 690)
                            { GameplayScript_Handler.gsh.coinmarkf.sprite = GameplayScript_Handler.gsh.checkon; }
                            if (GameplayScript_Handler.gsh.speedUpCounter > 1)
                            {
                                GameplayScript_Handler.gsh.speedmarkf.sprite = GameplayScript_Handler.gsh.checkon;
                            }
                            StartCoroutine(overworkdelay());
                        }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 8)
                    {
                        // Level 8 needs more than 390 coins and at least one speed pickup.
                        if (GameplayScript_Handler.gsh.coinCounter > 390 && GameplayScript_Handler.gsh.speedUpCounter > 0)
                        {
                            GameplayScript_Handler.gsh.coinmark.sprite = GameplayScript_Handler.gsh.checkon;
                            GameplayScript_Handler.gsh.speedmark.sprite = GameplayScript_Handler.gsh.checkon;

                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else
                        {
                            if (GameplayScript_Handler.gsh.coinCounter > 390)
                            { GameplayScript_Handler.gsh.coinmarkf.sprite = GameplayScript_Handler.gsh.checkon; }

                            if (GameplayScript_Handler.gsh.speedUpCounter > 0)
                            {
                                GameplayScript_Handler.gsh.speedmarkf.sprite = GameplayScript_Handler.gsh.checkon;
                            }
                            StartCoroutine(overworkdelay());
                        }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 9)
                    {
                        // Level 9 needs more than 690 coins.
                        if (GameplayScript_Handler.gsh.coinCounter > 690)
                        {
                            GameplayScript_Handler.gsh.coinmark.sprite = GameplayScript_Handler.gsh.checkon;

                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else { StartCoroutine(overworkdelay()); }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 10)
                    {
                        // Level 10 needs more than 390 magnet-time points, which means at least 40
                        // coins collected with the magnet on.
                        if (GameplayScript_Handler.gsh.MagnetCoinCounter > 390)
                        {
                            GameplayScript_Handler.gsh.coinbymagmark.sprite = GameplayScript_Handler.gsh.checkon;

                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else { StartCoroutine(overworkdelay()); }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 11)
                    {
                        // Level 11 needs at least three speed pickups.
                        if (GameplayScript_Handler.gsh.speedUpCounter > 2)
                        {
                            GameplayScript_Handler.gsh.speedmark.sprite = GameplayScript_Handler.gsh.checkon;

                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else { StartCoroutine(overworkdelay()); }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 12)
                    {
                        // Level 12 needs more than 550 coins and at least one speed pickup.
                        if (GameplayScript_Handler.gsh.coinCounter > 550 && GameplayScript_Handler.gsh.speedUpCounter > 0)
                        {
                            GameplayScript_Handler.gsh.coinmark.sprite = GameplayScript_Handler.gsh.checkon;
                            GameplayScript_Handler.gsh.speedmark.sprite = GameplayScript_Handler.gsh.checkon;

                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else
                        {
                            if (GameplayScript_Handler.gsh.coinCounter > 550)
                            { GameplayScript_Handler.gsh.coinmarkf.sprite = GameplayScript_Handler.gsh.checkon; }
                            if (GameplayScript_Handler.gsh.speedUpCounter > 0)
                            {
                                GameplayScript_Handler.gsh.speedmarkf.sprite = GameplayScript_Handler.gsh.checkon;
                            }
                            StartCoroutine(overworkdelay());
                        }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 13)
                    {
                        // Level 13 has three goals, all required: a magnet pickup, a speed pickup
                        // and more than 640 coins. On failure each of the three that was met gets
                        // its f mark.
                        if (GameplayScript_Handler.gsh.megnetCounter > 0 && GameplayScript_Handler.gsh.speedUpCounter > 0 && GameplayScript_Handler.gsh.coinCounter > 640)
                        {
                            GameplayScript_Handler.gsh.coinmark.sprite = GameplayScript_Handler.gsh.checkon;
                            GameplayScript_Handler.gsh.magmark.sprite = GameplayScript_Handler.gsh.checkon;
                            GameplayScript_Handler.gsh.speedmark.sprite = GameplayScript_Handler.gsh.checkon;

                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else
                        {
                            if (GameplayScript_Handler.gsh.megnetCounter > 0)
                            { GameplayScript_Handler.gsh.magmarkf.sprite = GameplayScript_Handler.gsh.checkon; }
                            if (GameplayScript_Handler.gsh.speedUpCounter > 0)
                            {
                                GameplayScript_Handler.gsh.speedmarkf.sprite = GameplayScript_Handler.gsh.checkon;
                            }
                            if (GameplayScript_Handler.gsh.coinCounter > 640)
                            { GameplayScript_Handler.gsh.coinmarkf.sprite = GameplayScript_Handler.gsh.checkon; }
                            StartCoroutine(overworkdelay());
                        }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 14)
                    {
                        // Level 14 needs at least two speed pickups.
                        if (GameplayScript_Handler.gsh.speedUpCounter > 1)
                        {
                            GameplayScript_Handler.gsh.speedmark.sprite = GameplayScript_Handler.gsh.checkon;

                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else { StartCoroutine(overworkdelay()); }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 15)
                    {
                        // Level 15 needs more than 540 coins and at least one magnet pickup.
                        if (GameplayScript_Handler.gsh.coinCounter > 540 && GameplayScript_Handler.gsh.megnetCounter > 0)
                        {
                            GameplayScript_Handler.gsh.coinmark.sprite = GameplayScript_Handler.gsh.checkon;
                            GameplayScript_Handler.gsh.magmark.sprite = GameplayScript_Handler.gsh.checkon;

                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else
                        {
                            if (GameplayScript_Handler.gsh.coinCounter > 540)
                            { GameplayScript_Handler.gsh.coinmarkf.sprite = GameplayScript_Handler.gsh.checkon; }
                            if (GameplayScript_Handler.gsh.megnetCounter > 0)
                            { GameplayScript_Handler.gsh.magmarkf.sprite = GameplayScript_Handler.gsh.checkon; }
                            StartCoroutine(overworkdelay());
                        }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 16)
                    {
                        // Level 16 needs more than 290 coins and at least three speed pickups.
                        if (GameplayScript_Handler.gsh.coinCounter > 290 && GameplayScript_Handler.gsh.speedUpCounter > 2)
                        {
                            GameplayScript_Handler.gsh.coinmark.sprite = GameplayScript_Handler.gsh.checkon;
                            GameplayScript_Handler.gsh.speedmark.sprite = GameplayScript_Handler.gsh.checkon;

                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else
                        {
                            if (GameplayScript_Handler.gsh.coinCounter > 290)
                            { GameplayScript_Handler.gsh.coinmarkf.sprite = GameplayScript_Handler.gsh.checkon; }
                            if (GameplayScript_Handler.gsh.speedUpCounter > 2)
                            {
                                GameplayScript_Handler.gsh.speedmarkf.sprite = GameplayScript_Handler.gsh.checkon;
                            }
                            StartCoroutine(overworkdelay());
                        }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 17)
                    {
                        // Level 17 needs more than 240 magnet-time points.
                        if (GameplayScript_Handler.gsh.MagnetCoinCounter > 240)
                        {
                            GameplayScript_Handler.gsh.coinbymagmark.sprite = GameplayScript_Handler.gsh.checkon;

                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else { StartCoroutine(overworkdelay()); }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 18)
                    {
                        // Level 18 needs more than 390 magnet-time points and at least three
                        // magnet pickups.
                        if (GameplayScript_Handler.gsh.MagnetCoinCounter > 390 && GameplayScript_Handler.gsh.megnetCounter > 2)
                        {
                            GameplayScript_Handler.gsh.coinbymagmark.sprite = GameplayScript_Handler.gsh.checkon;
                            GameplayScript_Handler.gsh.magmark.sprite = GameplayScript_Handler.gsh.checkon;

                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else
                        {
                            if (GameplayScript_Handler.gsh.MagnetCoinCounter > 390)
                            { GameplayScript_Handler.gsh.coinbymagmarkf.sprite = GameplayScript_Handler.gsh.checkon; }
                            if (GameplayScript_Handler.gsh.megnetCounter > 2)
                            {
                                GameplayScript_Handler.gsh.magmarkf.sprite = GameplayScript_Handler.gsh.checkon;
                            }
                            StartCoroutine(overworkdelay());
                        }
                    }
                    else if (GameplayScript_Handler.gsh.selectedLevel == 19)
                    {
                        // Level 19 needs at least three speed pickups and more than 490
                        // magnet-time points.
                        if (GameplayScript_Handler.gsh.speedUpCounter > 2 && GameplayScript_Handler.gsh.MagnetCoinCounter > 490)
                        {
                            GameplayScript_Handler.gsh.speedmark.sprite = GameplayScript_Handler.gsh.checkon;
                            GameplayScript_Handler.gsh.coinbymagmark.sprite = GameplayScript_Handler.gsh.checkon;

                            GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(true);

                        }
                        else
                        {
                            if (GameplayScript_Handler.gsh.speedUpCounter > 2)
                            { GameplayScript_Handler.gsh.speedmarkf.sprite = GameplayScript_Handler.gsh.checkon; }
                            if (GameplayScript_Handler.gsh.MagnetCoinCounter > 490)
                            { GameplayScript_Handler.gsh.coinbymagmarkf.sprite = GameplayScript_Handler.gsh.checkon; }
                            StartCoroutine(overworkdelay());
                        }
                    }
                }




            }
            else if (col.gameObject.CompareTag("waterfall"))
            {
                // Switches on the first four waterfall objects, so gsh.waterfall must hold at
                // least four entries.
                GameplayScript_Handler.gsh.waterfall[0].SetActive(true);
                GameplayScript_Handler.gsh.waterfall[1].SetActive(true);
                GameplayScript_Handler.gsh.waterfall[2].SetActive(true);
                GameplayScript_Handler.gsh.waterfall[3].SetActive(true);
            }
            else if (col.gameObject.CompareTag("partwork"))
            {
                // Disabling this component halts Update and FixedUpdate, which stops forward
                // motion, turning and label refreshes. The sound and jump particle then play at
                // the rider's position.
                enabled = false;
                watersound.Play();

                jumpparticle.position = thisone.position;
                jumpparticle.gameObject.SetActive(true);
            }
            else if (col.gameObject.CompareTag("checkPoint"))
            {
                print("coming");
                // Adds one to a checkpoint count saved in PlayerPrefs, which the over branch tests
                // for a nonzero value.
                PlayerPrefs.SetInt("checkpoint", PlayerPrefs.GetInt("checkpoint") + 1);
            }
            else if (col.gameObject.CompareTag("over"))
            {
                // Death: the component is disabled 3 s later, so movement goes on during the death
                // animation. A run with any saved checkpoint and at least 300 coins hands off to
                // TimerScript.tms.checkpoint. This test uses >=, so exactly 300 qualifies.
                StartCoroutine(controlleroff());
                anim.Play("death");

                if (PlayerPrefs.GetInt("checkpoint") != 0 && GameplayScript_Handler.gsh.coinCounter >= 300)
                {
                    TimerScript.tms.checkpoint();
                }
                else
                {
                    // Otherwise failure is reported at once, without overworkdelay's wait, and the
                    // four displayed counters are zeroed. MagnetCoinCounter and XxCoinCounter keep
                    // their values.
                    GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(false);
                    GameplayScript_Handler.gsh.coinCounter = 0;
                    GameplayScript_Handler.gsh.megnetCounter = 0;
                    GameplayScript_Handler.gsh.speedUpCounter = 0;
                    GameplayScript_Handler.gsh.xCounter = 0;
                }

            }
        
    }
    
    /// <summary>
    /// A hit on hardles or bucket costs 15 speed for 5 s, but only when speed is at least 30. From
    /// 45 one hit gives 30, and a second within 5 s gives 15. A third is ignored, and the two
    /// pending normal calls bring speed back to 45.
    /// </summary>
    private void OnCollisionEnter(Collision col)
    {
        

            if (col.gameObject.CompareTag("hardles"))
            {
                // The splash appears on every hardles hit, even when speed is too low to reduce.
                // Only normal hides it, and normal starts only when speed was reduced.
                GameplayScript_Handler.gsh.watersplash.SetActive(true);
               
                if (Movespeed >= 30)
                {
                    Movespeed = Movespeed - 15;
                    StartCoroutine(normal());
                }

            }
            if (col.gameObject.CompareTag("bucket"))
            {

                if (Movespeed >= 30)
                {
                    Movespeed = Movespeed - 15;
                    StartCoroutine(normal());
                }

            }
       
    }
    /// <summary>
    /// waterparticle follows physical contact with water colliders, independently of the
    /// trigger-based onSlide flag.
    /// </summary>
    private void OnCollisionStay(Collision col)
    {
        if (col.gameObject.CompareTag("water"))
        {
            waterparticle.SetActive(true);
        }
    }
    private void OnCollisionExit(Collision col)
    {
        if (col.gameObject.CompareTag("water"))
        {
            waterparticle.SetActive(false);
        }
    }

    IEnumerator magnetOff()
    {

        // The magnet is switched off 6 s after the latest pickup. Only coins that still exist at
        // that moment are found here, because collected coins have already been destroyed.
        yield return new WaitForSeconds(6.0f);
        // Clearing magcountwork ends MagnetCoinCounter credit for later coins. As in the pickup
        // loop, every coin found must have a magnet component.
        magcountwork = false;
        GameObject[] coins = GameObject.FindGameObjectsWithTag("coin");
        foreach (GameObject coin in coins)
        {
            coin.GetComponent<magnet>().enabled = false;
        }




    }
    IEnumerator xxoff()
    {


        // Each pickup restarts this 6 s timer, so xx is cleared 6 s after the latest pickup.
        yield return new WaitForSeconds(6.0f);
        // Hides the multiplier particle and returns coins to 10 points each.
        Xparticle.SetActive(false);
        xx = false;


    }
    /// <summary>
    /// Delayed disable used by the death branch. Once the component is disabled, Update and
    /// FixedUpdate stop, which ends motion and label refreshes.
    /// </summary>
    IEnumerator controlleroff()
    {

        yield return new WaitForSeconds(3.0f);
        enabled = false;

    }
    /// <summary>
    /// Six seconds after each speed pickup, this takes 10 off only if speed is above 45, so a
    /// pickup that added nothing still changes nothing. In the other case, 45 hit to 30, boosted to
    /// 40 and restored by normal to 55 comes back to 45. The particles are hidden either way.
    /// </summary>
    IEnumerator speedOff()
    {


        yield return new WaitForSeconds(6.0f);
        if (Movespeed > 45)
        {
            Movespeed = Movespeed - 10;
        }
        speedparticles.SetActive(false);



    }
    /// <summary>
    /// Undoes one hit after five scaled seconds by adding 15 back unconditionally, and also hides
    /// the splash and speed particles and sets timeScale to 1. If the end trigger has set 0.9 and
    /// speed 20 in the meantime, this returns time to normal and speed to 35.
    /// </summary>
    IEnumerator normal()
    {
        yield return new WaitForSeconds(5.0f);

        Movespeed = Movespeed + 15;
        GameplayScript_Handler.gsh.watersplash.SetActive(false);
        speedparticles.SetActive(false);
        Time.timeScale = 1;

    }

    /// <summary>
    /// Switches to tilt steering: hides the button controls, shows the tilt-off button and hides
    /// the tilt-on button.
    /// </summary>
    public void tiltwork()
    {
        tilt = true;
       control.SetActive(false);
        titloffButton.SetActive(true);
        tiltonButton.SetActive(false);

    }
    /// <summary>
    /// Returns to button steering and swaps the buttons back. Any turn animation left set by tilt
    /// is cleared and upwork is queued, so a half-finished tilt turn does not leave the character
    /// posed.
    /// </summary>
    public void Buttonwork()
    {
        tilt = false;
        control.SetActive(true);
        titloffButton.SetActive(false);
        control.SetActive(true);
        tiltonButton.SetActive(true);
        if (tiltR == true && tiltL != true) { Invoke("upwork", .5f); anim.SetBool("MoveLeft", false); }
        if (tiltL == true && tiltR != true) { Invoke("upwork", .5f); anim.SetBool("MoveRight", false); }

    }
   
    /// <summary>
    /// Delays the failure report by 1.5 scaled seconds. At the end trigger's timeScale of 0.9 that
    /// is about 1.67 real seconds, unless normal has reset timeScale to 1 meanwhile.
    /// </summary>
    IEnumerator overworkdelay()
    {

        yield return new WaitForSeconds(1.5f);
        GameplayScript_Handler.gsh.levelFail_CompleteStatusEvent(false);

    }
}
