/*
 * Publishes its first instance as lvl, holding the level camera and the player that magnets pull
 * coins toward.
 */
using UnityEngine;

public class LevelModel_Handler : MonoBehaviour
{
    public GameObject Cam;
    public GameObject CurrentPlayer;

    public static LevelModel_Handler lvl;

    private void Awake()
    {
        if (lvl == null)
        {
            lvl = this;
        }
    }
}
