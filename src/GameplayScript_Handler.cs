/*
 * Holds the ride's HUD texts, tick marks, effect objects and result screens together with the
 * pickup counters. It publishes its first instance as gsh, so other scripts reach it without a
 * reference.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameplayScript_Handler : MonoBehaviour
{
    public int coinCounter;
    public int megnetCounter;
    public int xCounter;
    public int speedUpCounter;
    public int XxCoinCounter;
    public int MagnetCoinCounter;
    public int selectedLevel;
    public Text showCoin;
    public Text showMegnet;
    public Text showXX;
    public Text showSpeedUp;
    public Image coinmark, xmark, magmark, speedmark, coinbymagmark;
    public Image coinmarkf, xmarkf, magmarkf, speedmarkf, coinbymagmarkf;
    public Sprite checkon;
    public Transform jumpparticle;
    public GameObject[] waterfall;
    public GameObject watersplash;
    public GameObject levelComplete;
    public GameObject levelFailed;

    public static GameplayScript_Handler gsh;

    private void Awake()
    {
        // A later instance's Awake leaves gsh on the earlier one.
        if (gsh == null)
        {
            gsh = this;
        }
    }

    /// <summary>
    /// Shows the level-complete screen for true and the level-failed screen for false; the last
    /// call wins.
    /// </summary>
    public void levelFail_CompleteStatusEvent(bool status)
    {
        levelComplete.SetActive(status);
        levelFailed.SetActive(!status);
    }
}
