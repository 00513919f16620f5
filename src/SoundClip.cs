/*
 * Plays a clip at a given volume on its AudioSource, then destroys its own GameObject once more
 * than the given seconds have passed since Init.
 */
using UnityEngine;

public class SoundClip : MonoBehaviour
{
    private float startTime;
    /// <summary>
    /// Init must run before the first Update, because with startTime 0 and time -1 the destroy
    /// condition already holds.
    /// </summary>
    public float time = -1f;

    public void Init(AudioClip clip, float volume, float  _time)
    {
        GetComponent<AudioSource>().clip = clip;
        GetComponent<AudioSource>().volume = volume;
        GetComponent<AudioSource>().Play();
        time = _time;
        startTime = Time.time;
    }

    private void Update()
    {
        if (Time.time - startTime > time)
        {
            Destroy(gameObject);
        }
    }
}
