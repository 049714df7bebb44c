/*
 * Checkpoint trigger: when the player touches it, it moves the PlayerSpawner's respawn point here
 * and spawns dp five units below. It then destroys itself, so it fires only once.
 */
using UnityEngine;

public class CheckpointController : MonoBehaviour
{
    private PlayerSpawner ps;
    public GameObject dp;

    private void Start()
    {
        ps = FindObjectOfType<PlayerSpawner>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            ps.setSpawn(transform.position);
            Instantiate(dp, new Vector2(transform.position.x, transform.position.y - 5f), Quaternion.identity);
            Destroy(gameObject);
        }
    }
}
