/*
 * Returns to the TitleScreen scene as soon as Space, Return or the XBoxA button is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackButtonManager : MonoBehaviour
{
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Return) || Input.GetButtonDown("XBoxA"))
        {
            SceneManager.LoadScene("TitleScreen");
        }
    }
}
