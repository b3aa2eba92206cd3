using UnityEngine;
using UnityEngine.UI;

public class ResultScore : MonoBehaviour
{
    public float score;
    Text text;
    // Start is called before the first frame update
    void Start()
    {
        // Reads the score that ScoreControl saves every frame.
        score = PlayerPrefs.GetFloat("Score");

        text = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        text.text = "SCORE : " + score.ToString();
    }
}
