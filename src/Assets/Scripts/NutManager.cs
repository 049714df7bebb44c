using UnityEngine;
using TMPro;

public class NutManager : MonoBehaviour
{
    private int count;
    private TextMeshProUGUI text;
    // Start is called before the first frame update
    void Start()
    {
        count = 0;
        text = GetComponent<TextMeshProUGUI>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void increaseCount()
    {
        // Pre-increment shows the new total; the first call shows "X 1".
        text.text = "X " + (++count);
    }
}
