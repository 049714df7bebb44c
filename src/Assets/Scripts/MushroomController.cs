/*
 * Bouncy mushroom: the first body to enter its trigger starts a squash-and-launch cycle, run in
 * FixedUpdate while the game is not paused. It squashes for timer seconds, then sets that body's
 * vertical velocity to spring once. It stretches back over the next timer seconds, then plays the
 * bounce sound and re-arms.
 */
using UnityEngine;

public class MushroomController : MonoBehaviour
{
    public float spring;
    private Rigidbody2D rb;
    private bool bounce;
    private bool jump;
    private float count;
    private float offset;
    private float timer;
    private float chunk;
    private float move;
    private GameObject AM;
    private PauseController pc;

    private void Start()
    {
        AM = GameObject.FindGameObjectWithTag("AudioManager");
        pc = FindObjectOfType<PauseController>();
        offset = 8f;
        // Each phase lasts 8/60 s; with 1/60 s fixed steps that is 8 steps. Over those steps,
        // chunk (1/16 of the height scale) halves the scale and move (1/32 of the sprite height)
        // lowers it a quarter; both are undone on the way back.
        timer = offset / 60f;
        chunk = transform.localScale.y / (offset * 2f);
        move = GetComponent<SpriteRenderer>().size.y / (offset * 4f);
        bounce = false;
        jump = false;
    }

    private void FixedUpdate()
    {
        if (bounce && !pc.pause)
        {
            if (Time.fixedTime - count < timer)
            {
                transform.localScale -= new Vector3(0f, chunk);
                transform.position -= new Vector3(0f, move);
            }
            else if (Time.fixedTime - count >= timer && !jump)
            {
                rb.velocity = new Vector2(rb.velocity.x, spring);
                jump = true;
            }
            else if (Time.fixedTime - count > timer && Time.fixedTime - count <= timer * 2f)
            {
                transform.localScale += new Vector3(0f, chunk);
                transform.position += new Vector3(0f, move);
            }
            else
            {
                AM.GetComponent<AudioManager>().playBounce();
                bounce = false;
                jump = false;
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (!bounce)
        {
            // The launch targets whichever body entered; later entries are ignored until the cycle
            // ends.
            rb = collision.GetComponent<Rigidbody2D>();
            bounce = true;
            count = Time.fixedTime;
        }
    }
}
