using UnityEngine;

public class magnet : MonoBehaviour
{
    public float speed;

    // While enabled, the coin is pulled toward the rider every frame.
    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, LevelModel_Handler.lvl.CurrentPlayer.transform.position, speed * Time.deltaTime);
    }
}
