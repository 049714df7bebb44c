/*
 * Player movement: Update reads input, jumps, drives animation flags and flips facing, while
 * FixedUpdate applies the horizontal speed stored in move. Jumps, jump sounds and facing flips are
 * skipped while the PauseController flag is set. Touching an Enemy trigger plays the hit sound and
 * destroys the player, and PlayerSpawner then replaces it.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float speed;
    public float jump;
    public LayerMask groundLayer;
    public Animator anim;
    private Rigidbody2D rb;
    public Transform feet;
    private PlayerSpawner ps;
    private float move;
    private PauseController pc;
    private GameObject AM;
    
    // Start is called before the first frame update
    void Start()
    {
        AM = GameObject.FindGameObjectWithTag("AudioManager");
        rb = GetComponent<Rigidbody2D>();
        ps = FindObjectOfType<PlayerSpawner>();
        pc = FindObjectOfType<PauseController>();
    }

    // Update is called once per frame
    void Update()
    {
        float keyboardInput = Input.GetAxisRaw("Horizontal");
        float joystickInput = Input.GetAxisRaw("HorizontalStick");
        float dpadInput = Input.GetAxisRaw("HorizontalPad");
        // The keyboard axis wins whenever it is non-zero; otherwise the stick value is used, even
        // if zero.
        if (keyboardInput != 0f) {
            move = keyboardInput;
        } else
        {
            move = joystickInput;
        }
        if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.Space) || Input.GetButtonDown("XBoxA"))
        {
            if (isGrounded() && !pc.pause)
            {
                if (!pc.pause)
                {
                    AM.GetComponent<AudioManager>().playJump();
                }
                // Only vertical velocity is replaced; horizontal stays as FixedUpdate sets it.
                rb.velocity = new Vector2(rb.velocity.x, jump);
            }
        }
        if (Mathf.Abs(keyboardInput) > 0.05 || Mathf.Abs(joystickInput) > .05)
        {
            anim.SetBool("isRunning", true);
        }
        else
        {
            anim.SetBool("isRunning", false);
        }

        anim.SetBool("isGrounded", isGrounded());

        if (!pc.pause)
        {
            // Positive input sets x scale to 1 and negative input to -1; with no input, the
            // previous facing is kept.
            if (keyboardInput > 0f || joystickInput > 0f)
            {
                transform.localScale = new Vector3(1f, 1f, 1f);
            }
            else if(keyboardInput < 0f || joystickInput < 0f)
            {
                transform.localScale = new Vector3(-1f, 1f, 1f);
            }
        }
    }

    private void FixedUpdate()
    {
        rb.velocity = new Vector2(move * speed, rb.velocity.y);
    }

    public bool isGrounded()
    {
        // Grounded when any groundLayer collider overlaps a 0.3-unit circle at feet.
        // PlatformController also uses this to decide parenting.
        if (Physics2D.OverlapCircle(feet.position, 0.3f, groundLayer) != null)
        {
            return true;
        }
        return false;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Enemy") 
        {
            AM.GetComponent<AudioManager>().playHit();
            // Destroying the player leaves no Player-tagged object, which makes PlayerSpawner
            // respawn it.
            Destroy(gameObject);
        }
    }
}
