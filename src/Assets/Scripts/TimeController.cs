/*
 * Shows elapsed level time as m:ss.ss, counted from Time.fixedTime at Start, until GoalController
 * calls end(). The seconds shown are elapsed time minus the whole minutes already counted, rounded
 * to two decimals. At 60 seconds the minute counter increments.
 */
using UnityEngine;
using TMPro;

public class TimeController : MonoBehaviour
{
    private TextMeshProUGUI text;
    private int min;
    private float start;
    private bool freeze;

    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<TextMeshProUGUI>();
        min = 0;
        start = Time.fixedTime;
    }

    // Update is called once per frame
    void Update()
    {
        if (!freeze)
        {
            double time = System.Math.Round(Time.fixedTime - start - (60 * min), 2);
            if (time < 10)
            {
                // Pads decimals by checking hundredths, with a tolerance of 1 for float error. For
                // example, 5 gives "0:05.00"; 5.5 gives 550 % 10 = 0, so "0:05.50"; 5.25 prints as
                // is.
                if (System.Math.Abs(((System.Math.Round(time, 2)) * 100) % 100) < 1) {
                    text.text = min + ":0" + time + ".00";
                } else if (System.Math.Abs(((System.Math.Round(time, 2)) * 100) % 10) < 1)
                {
                    text.text = min + ":0" + time + "0";
                } else
                {
                    text.text = min + ":0" + time;
                }
            }
            else if (time < 60)
            {
                if (System.Math.Abs(((System.Math.Round(time, 2)) * 100) % 100) < 1) {
                    text.text = min + ":" + time + ".00";
                } else if (System.Math.Abs(((System.Math.Round(time, 2)) * 100) % 10) < 1)
                {
                    text.text = min + ":" + time + "0";
                } else
                {
                    text.text = min + ":" + time;
                }
            } else
            {
                // For this frame the display shows the new minute with zero seconds.
                min++;
                text.text = min + ":00.00";
            }
        }
    }

    public void end()
    {
        freeze = true;
    }
}
