using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Clock text showing minutes and whole seconds.
/// </summary>
public class Timecheck : MonoBehaviour
{
    Text text;
    public float time;
    public int minute;

    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<Text>();
        minute = 0;
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;

        // Rolls over at 60 before the text is written, so seconds show from 0 to 59; the
        // overshoot is kept so the clock does not drift.
        if (time >= 60f) { minute += 1; time -= 60f; }

        text.text = minute.ToString() + " : " + Mathf.FloorToInt(time).ToString();
    }
}
