using UnityEngine;
using UnityEngine.UI;

public class ScoreControl : MonoBehaviour
{
    Text text;
    public float score;

    public string scorestring;
    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<Text>();
        score = 0;
    }

    // Update is called once per frame
    void Update()
    {
        text.text = "SCORE : " + score.ToString();

        scorestring = score.ToString();

        // Saves every frame so the result scene shows the score from the last frame before a scene
        // change.
        PlayerPrefs.SetFloat("Score", score);
    }
}
