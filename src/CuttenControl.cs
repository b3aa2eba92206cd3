/*
 * Fades in a UI Image after the main Player is flagged clear or dead. The Image's starting RGB is
 * kept, and one second after either flag is set, alpha rises by speed each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class CuttenControl : MonoBehaviour
{
    private float alfa;
    private float red;
    private float green;
    private float blue;

    public GameObject player;

    public bool clearcheck;
    public bool deadcheck;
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
        clearcheck = player.GetComponent<PlayerControl>().clear;
        deadcheck = player.GetComponent<PlayerControl>().isDead;

        // Both flags are reread each frame, so the timer runs only while one of them stays true.
        if (clearcheck == true || deadcheck == true)
        {
            skipcount += Time.deltaTime;

            if (skipcount >= 1.0f)
            {
                GetComponent<Image>().color = new Color(red, green, blue, alfa);
                alfa += speed;
            }
        }
    }

   
}
