using System.Collections;
using UnityEngine;

public class TimerScript : MonoBehaviour
{
    public Transform[] checkpoints;

    public static TimerScript tms;

    private void Awake()
    {
        if (tms == null)
        {
            tms = this;
        }
    }

    public void checkpoint()
    {
        StartCoroutine(respawn());
    }

    /// <summary>
    /// Once the Controller has switched itself off, the rider is put back at the last checkpoint
    /// passed (PlayerPrefs "checkpoint" counts them from 1), pays 300 coins and rides on.
    /// </summary>
    IEnumerator respawn()
    {
        yield return new WaitForSeconds(3f);
        while (Controller.cntl.enabled)
        {
            yield return null;
        }
        Transform last = checkpoints[PlayerPrefs.GetInt("checkpoint") - 1];
        Controller.cntl.transform.position = last.position;
        Controller.cntl.transform.rotation = last.rotation;
        GameplayScript_Handler.gsh.coinCounter -= 300;
        Controller.cntl.enabled = true;
    }
}
