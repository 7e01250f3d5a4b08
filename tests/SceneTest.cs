using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from nothing saved and an unloaded scene; the engine is static.
public abstract class SceneTest : IDisposable
{
    protected SceneTest()
    {
        Engine.Unload();
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1f;
        Input.acceleration = new Vector3(0, 0, 0);
    }

    public void Dispose() => Engine.Unload();

    protected static GameplayScript_Handler gsh => GameplayScript_Handler.gsh;
    protected static Controller rider => Controller.cntl;

    // Loads the ride and runs it until the rider moves (4 s).
    protected static void ride(int mode, int level)
    {
        PlayerPrefs.SetInt("mode", mode);
        Scenes.Ride(level);
        Engine.Run(4.1f);
    }

    readonly HashSet<GameObject> entered = new HashSet<GameObject>();

    // The rider enters the trigger of an active object of that tag that it has not entered yet,
    // where there is one.
    protected GameObject enter(string tag, string message = "OnTriggerEnter")
    {
        GameObject[] found = GameObject.FindGameObjectsWithTag(tag);
        GameObject other = found.FirstOrDefault(o => !entered.Contains(o)) ?? found[0];
        entered.Add(other);
        rider.gameObject.SendMessage(message, other.GetComponent<Collider>());
        return other;
    }

    protected void coins(int count)
    {
        for (int i = 0; i < count; i++) enter("coin");
    }

    protected static void collide(string tag, string message = "OnCollisionEnter") =>
        rider.gameObject.SendMessage(message, new Collision(GameObject.FindGameObjectsWithTag(tag)[0]));

    protected static bool ticked(UnityEngine.UI.Image mark) => mark.sprite == gsh.checkon;

    protected static double heading()
    {
        Vector3 f = rider.transform.rotation * Vector3.forward;
        return Math.Atan2(f.x, f.z) * 180 / Math.PI;
    }
}
