/*
 * End-of-level goal. When the player enters it, the timer turns green and freezes, the player is
 * stopped and loses its controller, and pausing is removed. Each fixed step then fades in the fade
 * sprite until 240 frames have passed. It then loads the good ending if every nut was collected,
 * otherwise the neutral one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class GoalController : MonoBehaviour
{
    public UIManager nuts;
    private int nutCount;
    private int totalNuts;
    private bool end;
    public TextMeshProUGUI timer;
    private int stall;
    public SpriteRenderer fade;
    private int start;

    private void Start()
    {
        totalNuts = nuts.getTotalNuts();
        end = false;
        // 240 frames. The fade adds 1/120 alpha per fixed step, because stall/2 is integer
        // division.
        stall = 4 * 60;
    }

    private void FixedUpdate()
    {
        if (end)
        {
            if (Time.frameCount - start >= stall)
            {
                nutCount = nuts.getNutCount();
                if (nutCount < totalNuts)
                {
                    Debug.Log("Neutral Ending");
                    SceneManager.LoadScene("NeutralEndScreen");
                }
                else
                {
                    Debug.Log("Best Ending");
                    SceneManager.LoadScene("GoodEndScreen");
                }
            } else if (Time.frameCount - start < stall)
            {
                fade.color = new Color(fade.color.r, fade.color.g, fade.color.b, fade.color.a + 1f/(stall/2));
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            timer.color = new Color(0, 255, 0);
            timer.GetComponent<TimeController>().end();
            end = true;
            // Frame count at contact; FixedUpdate measures the wait from this.
            start = Time.frameCount;
            collision.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            Destroy(collision.GetComponent<PlayerController>());
            Destroy(FindObjectOfType<PauseController>());
        }
    }
}
