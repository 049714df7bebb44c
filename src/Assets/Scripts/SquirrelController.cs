/*
 * Patrolling enemy that walks at speed in its facing direction while a 1-unit downward ray from
 * groundCheck hits groundLayers, and turns around where the ray finds nothing.
 */
using UnityEngine;
using TMPro;

public class SquirrelController : MonoBehaviour
{
    public float speed;
    public Rigidbody2D rb;

    public LayerMask groundLayers;
    public Transform groundCheck;
    public bool isFacingRight;

    private RaycastHit2D ray;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void FixedUpdate()
    {
        ray = Physics2D.Raycast(groundCheck.position, -transform.up, 1f, groundLayers);
        if (ray.collider)
        {
            if (isFacingRight)
            {
                rb.velocity = new Vector2(speed, rb.velocity.y);
            } else
            {
                rb.velocity = new Vector2(-speed, rb.velocity.y);
            }
        } else
        {
            // On a miss, facing flips and x scale is mirrored; velocity is left as it was for that
            // step.
            isFacingRight = !isFacingRight;
            transform.localScale = new Vector3(-transform.localScale.x, 1f, 1f);
        }
    }
}
