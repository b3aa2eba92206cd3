/*
 * Fades in a UI Image once the credit Player's skip flag is set. The Image's starting RGB is kept
 * from Start, and after a one-second delay the alpha rises by speed each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreditCuttenControl : MonoBehaviour
{
    private float alfa;
    private float red;
    private float green;
    private float blue;

    public GameObject player;

    public bool skipcheck;
    public float skipcount;

    public float speed = 0.01f;
    // Start is called before the first frame update

    void Start()
    {
        player = GameObject.Find("Player");
        red = GetComponent<Image>().color.r;
        green = GetComponent<Image>().color.g;
        blue = GetComponent<Image>().color.b;
    }

    // Update is called once per frame
    void Update()
    {
        skipcheck = player.GetComponent<CreditPlayerControl>().skipcheck;

        if (skipcheck == true)
        {
            skipcount += Time.deltaTime;

            if (skipcount >= 1.0f)
            {
                GetComponent<Image>().color = new Color(red, green, blue, alfa);
                // At the default 0.01 per frame, alpha goes from 0 to 1 in about 100 frames.
                alfa += speed;
            }
        }
    }

   
}
