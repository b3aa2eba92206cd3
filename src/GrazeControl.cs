/*
 * Keeps this object on the player every frame. While it overlaps anything tagged Enemy or
 * EnemyBullet, it adds 5 to the ScoreControl score each frame and switches its AudioSource on. The
 * trigger callbacks set the flag and a 0.1 second window, and Update counts that window down.
 * Scoring therefore stops within 0.1 s once contact messages cease, even if no exit message
 * arrives.
 */
using UnityEngine;

public class GrazeControl : MonoBehaviour
{
    public GameObject Player;

    public GameObject Score;

    bool Grazeon;

    AudioSource Audio;
    float grazecount;
    // Start is called before the first frame update
    void Start()
    {
        Score = GameObject.Find("Score");

        Player = GameObject.Find("Player");
        Grazeon = false;

        Audio = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        grazecount -= Time.deltaTime;

        gameObject.transform.position = Player.transform.position;

        if ((Grazeon) && (grazecount >= 0))
        {
            Score.GetComponent<ScoreControl>().score += 5;

            Audio.enabled = true;
        }

        else { Audio.enabled = false; }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Enemy") || collision.CompareTag("EnemyBullet"))
        {
            Grazeon = true;
            grazecount = 0.1f;
            
        }
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.CompareTag("Enemy") || collision.CompareTag("EnemyBullet"))
        {
            Grazeon = true;
            grazecount = 0.1f;
        }
    }

    /// <summary>
    /// Exit clears the flag at once, so score and sound stop on the next frame.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Enemy") || collision.CompareTag("EnemyBullet"))
        {
            Grazeon = false;
        }
    }
}
