/*
 * Title-menu cursor that moves between the buttons array and, on confirm, calls the MenuManager
 * action for the highlighted index. Keys, stick and d-pad move it up or down with wrap-around. The
 * down flag allows one step until all vertical input is released, so a held stick does not scroll
 * every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CursorController : MonoBehaviour
{
    private MenuManager mm;
    private float x;
    private int current;
    private bool down;
    public GameObject[] buttons;

    private void Start()
    {
        mm = FindObjectOfType<MenuManager>();
        x = buttons[0].transform.position.x;
        transform.position = new Vector2(x, buttons[0].transform.position.y);
        current = 0;
        down = false;
    }

    private void Update()
    {
        // Up means the W or Up keys, the stick's vertical axis below -0.05, or the pad axis above
        // 0.05. The stick is read with the opposite sign to the pad.
        if (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetAxisRaw("VerticalStick") < -0.05f || Input.GetAxisRaw("VerticalPad") > 0.05f)
        {
            if (!down)
            {
                if (current > 0)
                {
                    current -= 1;
                } 
                else
                {
                    // Wrap from the top button to the last one.
                    current = buttons.Length - 1;
                }
                down = true;
                transform.position = new Vector2(x, buttons[current].transform.position.y);
            }
        }
        else if (Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow) || Input.GetAxisRaw("VerticalStick") > 0.05f || Input.GetAxisRaw("VerticalPad") < -0.05f)
        {
            if (!down)
            {
                // Modulo wraps past the last button to 0; for example, with 4 buttons, index 3
                // goes to 0.
                current = (current + 1) % buttons.Length;
                down = true;
                transform.position = new Vector2(x, buttons[current].transform.position.y);
            }
        }
        else
        {
            down = false;
        }
        
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Space) || Input.GetButtonDown("XBoxA"))
        {
            // Indexes 0, 1 and 2 map to start, controls and credits; any other index quits.
            if (current == 0)
            {
                mm.startPressed();
            }
            else if (current == 1)
            {
                mm.controlsPressed();
            }
            else if (current == 2)
            {
                mm.creditsPressed();
            }
            else
            {
                mm.quitPressed();
            }
        }
    }
}
