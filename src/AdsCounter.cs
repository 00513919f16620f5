/*
 * Every 180 seconds of frame time, calls GBNHZshow's Show with "interval" unless the player was
 * hit within the last 10 seconds.
 */
using UnityEngine;

public class AdsCounter : MonoBehaviour
{
    private float timer;

    public void Start ()
    {
        timer = 0f;
    }

    public void Update ()
    {
        timer += Time.deltaTime;
        if (timer > 180f)
        {
            if (Time.time - GameController.Instance.playerData.lastHitTime > 10f)
                GBNHZshow.Instance.Show("interval");
            // The timer resets even when the call is skipped, so the next check waits another full
            // 180 seconds.
            timer = 0f;
        }
    }
}
