/*
 * Shows a score carried between scenes through the "Score" PlayerPrefs key: Start loads it, and
 * each Update displays it and writes it back.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreditScoreControl : MonoBehaviour
{
    private Text text;

    public float score;

    public string scorestring;

    void Start()
    {
        text = GetComponent<Text>();
        score = PlayerPrefs.GetFloat("Score");
    }

    // Update is called once per frame
    void Update()
    {
        text.text = "SCORE : " + score.ToString();
        scorestring = score.ToString();
        PlayerPrefs.SetFloat("Score", score);
    }
}
