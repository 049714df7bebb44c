/*
 * Scene-switching actions for menu choices: start, controls and credits open their scenes, quit
 * exits, and back returns to TitleScreen. CursorController calls the first four by cursor index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour
{
    public void startPressed()
    {
        SceneManager.LoadScene("IntroScreen");
    }

    public void controlsPressed()
    {
        SceneManager.LoadScene("ControlsScreen");
    }

    public void creditsPressed()
    {
        SceneManager.LoadScene("CreditsScreen");
    }

    public void quitPressed()
    {
        Application.Quit();
    }

    public void backPressed()
    {
        SceneManager.LoadScene("TitleScreen");
    }
}
