/*
 * Plays game sounds: background music through bgm, which can be paused and resumed, and four
 * effects played as one-shots. Every effect goes through the hit source, so the other three effect
 * sources only supply their clips.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public AudioSource bgm;

    public AudioSource hit;
    public AudioSource jump;
    public AudioSource bounce;
    public AudioSource pickup;

    public void playHit()
    {
        hit.PlayOneShot(hit.clip);
    }

    public void playJump() {
        hit.PlayOneShot(jump.clip);
    }

    public void playBounce()
    {
        hit.PlayOneShot(bounce.clip);
    }

    public void playPickup()
    {
        hit.PlayOneShot(pickup.clip);
    }

    public void pauseBGM()
    {
        bgm.Pause();
    }

    public void playBGM()
    {
        bgm.Play();
    }
}
