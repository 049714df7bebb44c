/*
 * Timed transition screen: after waitTime seconds, or at once on Space, Return or XBoxA, it loads
 * TitleScreen when isEnding is set and MainGame otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TransitionManager : MonoBehaviour
{
    public float waitTime = 10f;
    public bool isEnding;
    private float counter;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(waitCounter());
    }

    private IEnumerator waitCounter()
    {
        while (counter < waitTime)
        {
            // WaitForSeconds counts scaled time, so the delay follows Time.timeScale.
            yield return new WaitForSeconds(waitTime);
            if (isEnding)
            {
                SceneManager.LoadScene("TitleScreen");
            }
            else
            {
                SceneManager.LoadScene("MainGame");
            }
        }
    }
    
    private void Update()
    {
        // Confirm skips the wait and loads the same scene the coroutine would.
        if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Return) || Input.GetButtonDown("XBoxA"))
        {
            if (isEnding)
            {
                SceneManager.LoadScene("TitleScreen");
            }
            else
            {
                SceneManager.LoadScene("MainGame");
            }
        }
    }
}
