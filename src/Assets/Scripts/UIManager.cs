/*
 * Tracks collected nuts in the nutCount label as "collected / total". The total is counted from
 * Nut-tagged objects in Awake, which runs before GoalController's Start reads it.
 */
using UnityEngine;
using TMPro;

public class UIManager : MonoBehaviour
{
    public TextMeshProUGUI nutCount;
    private string currText;
    private int totalNuts;
    private int currNuts;

    private void Awake()
    {
        totalNuts = GameObject.FindGameObjectsWithTag("Nut").Length;
        currText = nutCount.text;
        nutCount.text = 0 + " / " + totalNuts;
        currNuts = 0;
    }
    
    public void updateNutCount()
    {
        currText = nutCount.text;
        // The current count is parsed back from the label text: "2 / 5" gives 2, and adding one
        // gives 3.
        currNuts = int.Parse(currText.Substring(0, currText.IndexOf(" / "))) + 1;
        nutCount.text = currNuts + " / " + totalNuts;
        if (currNuts == totalNuts)
        {
            nutCount.color = new Color(255f/255, 204f/255, 0f/255);
        }
    }

    public int getTotalNuts()
    {
        return totalNuts;
    }

    public int getNutCount()
    {
        return currNuts;
    }
}
