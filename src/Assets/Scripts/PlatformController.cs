/*
 * Moving platform that ping-pongs along x or y between its start position plus and minus bounds,
 * stepping speed units per fixed step. A player who enters while grounded is parented to it so it
 * rides along, and is unparented on exit. An object tagged Enemy never parents the player.
 */
using UnityEngine;

public class PlatformController : MonoBehaviour
{
    public float speed;
    public float bounds;
    public bool isHorizontal;
    private Vector3 start;
    private float min;
    private float max;
    private bool forward;
    private PlayerController pc;
    private Rigidbody2D rb;

    // Start is called before the first frame update
    void Start()
    {
        start = transform.position;
        forward = true;
        // min and max are fixed once from the start position, so changing bounds at runtime does
        // not move them.
        if (isHorizontal)
        {
            min = transform.position.x - bounds;
            max = transform.position.x + bounds;
        } else 
        {
            min = transform.position.y - bounds;
            max = transform.position.y + bounds;
        }
        rb = GetComponent<Rigidbody2D>();
    }

    private void FixedUpdate()
    {
        if (isHorizontal)
        {
            if (forward)
            {
                // The step is taken before the bound fails, so the platform overshoots by up to
                // one step. For example, x=0, bounds=2 and speed=0.5 goes 0.5, 1, 1.5, 2, 2.5,
                // then steps back to 2 and reverses.
                if (transform.position.x <= max)
                {
                    transform.position += speed * Vector3.right;
                }
                else
                {
                    transform.position += speed * Vector3.left;
                    forward = !forward;
                }
            }
            else
            {
                if (transform.position.x >= min)
                {
                    transform.position += speed * Vector3.left;
                }
                else
                {
                    transform.position += speed * Vector3.right;
                    forward = !forward;
                }
            }
        }
        else
        {
            // Same logic on y, with forward meaning upward.
            if (forward)
            {
                if (transform.position.y <= max)
                {
                    transform.position += speed * Vector3.up;
                }
                else
                {
                    transform.position += speed * Vector3.down;
                    forward = !forward;
                }
            }
            else
            {
                if (transform.position.y >= min)
                {
                    transform.position += speed * Vector3.down;
                }
                else
                {
                    transform.position += speed * Vector3.up;
                    forward = !forward;
                }
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            bool state = collision.GetComponent<PlayerController>().isGrounded();
            // Only a grounded player is parented, so one passing through in mid-air is not
            // carried.
            if (tag != "Enemy" & state)
            {
                pc = collision.GetComponent<PlayerController>();
                pc.transform.parent = this.transform;
            }
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Player" && tag != "Enemy")
        {
            pc = collision.GetComponent<PlayerController>();
            // Clearing the parent detaches the player, so it stops moving with the platform.
            pc.transform.parent = null;
        }
    }
}
