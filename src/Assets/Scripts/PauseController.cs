/*
 * Toggles pause with Escape or the Start button. Pausing shows the pause text and sprite, sets
 * time scale to zero and pauses music; unpausing reverses all of it. The public pause flag is read
 * by the player and mushroom scripts to skip their actions.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class PauseController : MonoBehaviour
{
    public Sprite sprite;
    public TextMeshProUGUI text;
    public bool pause;
    private GameObject AM;

    private void Start()
    {
        AM = GameObject.FindGameObjectWithTag("AudioManager");
        pause = false;
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetButtonDown("StartButton"))
        {
            if (!pause)
            {
                pause = true;
                text.color = new Color(text.color.r, text.color.g, text.color.b, 1f);
                pauseGame();
            }
            else
            {
                text.color = new Color(text.color.r, text.color.g, text.color.b, 0f);
                unpauseGame();
            }
        }
        if (pause)
        {
            if (Input.GetButtonDown("XboxSelect"))
            {
                // Time scale persists across scene loads, so it is restored before leaving the
                // paused scene.
                Time.timeScale = 1f;
                SceneManager.LoadScene("IntroScreen");
            }
        }
    }

    private void pauseGame()
    {
        GetComponent<SpriteRenderer>().sprite = sprite;
        Time.timeScale = 0f;
        AM.GetComponent<AudioManager>().pauseBGM();
    }

    private void unpauseGame()
    {
        Time.timeScale = 1f;
        GetComponent<SpriteRenderer>().sprite = null;
        // The pause flag is cleared here, not in Update's else branch.
        pause = false;
        AM.GetComponent<AudioManager>().playBGM();
    }
}
