/*
 * Collectible nut: on player contact it adds one to the UIManager count, plays the pickup sound,
 * and destroys itself so it counts once. Both managers are found by tag at Start.
 */
using UnityEngine;

public class NutController : MonoBehaviour
{
    private GameObject UIM;
    private GameObject AM;

    private void Start()
    {
        UIM = GameObject.FindGameObjectWithTag("UIManager");
        AM = GameObject.FindGameObjectWithTag("AudioManager");
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            UIM.GetComponent<UIManager>().updateNutCount();
            AM.GetComponent<AudioManager>().playPickup();
            Destroy(gameObject);
        }
    }
}
