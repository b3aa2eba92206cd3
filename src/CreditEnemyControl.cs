/*
 * Drives one enemy in the credits stage. It starts hidden and without a collider, drifting down at
 * outspeed until it enters the view box, then appears and moves at speed. Each frame it removes
 * itself if the credit Player is skipping, clears its hit flash and may spawn one warning marker.
 * Hits from the Player or player bullets feed the Score object's score and the Player's
 * creditcount, while destroycheck keeps a kill from counting twice.
 */
using UnityEngine;

public class CreditEnemyControl : MonoBehaviour
{
    private Rigidbody2D rb2d;
    private Vector2 direction;
    public float speed;
    public int hp;
    public GameObject explosionPrefab;
    public GameObject powerUpPrefab;
    public bool itemFlag;
    private SpriteRenderer sp;
    private Collider2D col2d;
    public int cameraSizex;
    public int cameraSizey;
    public GameObject SafeEnemy;

    private float Hitcount;

    public GameObject Hitsound;

    /// <summary>
    /// Time left on the red hit flash; each bullet hit sets it to 0.1 seconds, and Update restores
    /// white once it falls to 0.
    /// </summary>
    private float FlashCount;

    private bool isstuned;
    private float stuncount;

    public GameObject Player;

    public GameObject Warning;
    private Vector3 Warningposition;

    /// <summary>
    /// Set after the single warning marker is spawned, so the marker is not spawned again.
    /// </summary>
    public bool warned;

    public bool left;

    public bool right;

    public bool nonbossshot;

    /// <summary>
    /// True until the enemy first enters the view box; it keeps the reveal step from running more
    /// than once.
    /// </summary>
    private bool incheck;

    public float outspeed;

    public GameObject Score;

    public bool isskipped;

    /// <summary>
    /// When true, a kill adds 5 extra to creditcount, 6 in all, which alone meets the Player's
    /// 5-credit skip threshold.
    /// </summary>
    public bool lastcredit;

    public bool destroycheck;
    // Start is called before the first frame update
    void Start()
    {
        Player = GameObject.Find("Player");
        rb2d = GetComponent<Rigidbody2D>();
        sp = GetComponent<SpriteRenderer>();
        col2d = GetComponent<Collider2D>();
        // The enemy is hidden and has no collider until it is inside the view, so it cannot be
        // seen or hit off-screen.
        col2d.enabled = false;
        sp.enabled = false;
        direction = transform.up * -1;
        rb2d.velocity = direction * outspeed;
        incheck = true;
        warned = false;
        Warningposition = this.gameObject.transform.position;
        Score = GameObject.Find("Score");
        destroycheck = true;
    }

    // Update is called once per frame
    void Update()
    {
        
        isskipped = Player.GetComponent<CreditPlayerControl>().skipcheck;

        if (isskipped == true )
        {
            Destroy(gameObject);
        }

        // The view box is y below 5 and x strictly between -6.7 and 6.7; once inside, the enemy
        // shows, gains its collider and switches from outspeed to speed.
        if(transform.position.y < 5 && -6.7f < transform.position.x && transform.position.x < 6.7f && incheck == true)
        {
            col2d.enabled = true;
            sp.enabled = true;
            rb2d.velocity = direction * speed;
            incheck = false;
        }

        Hitcount -= Time.deltaTime;

        FlashCount -= Time.deltaTime;

        if(FlashCount <= 0)
        {
            this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1);
        }
    
        if(isstuned == true)
        {
            rb2d.velocity = Vector2.zero;
            stuncount += Time.deltaTime;
        }

        if (stuncount >= 0.5f)
        {
            rb2d.velocity = direction * speed;
            isstuned = false;
            stuncount = 0.0f;

        }


        if(nonbossshot == true)
        {
            if(left == false && right == false) /*“G‚©‚ç‚ÌŒx¶*/
            {
                // Downward warning: it sits 3.5 below the enemy and spawns once the enemy's y
                // drops to 7.5.
                Warningposition.y = this.gameObject.transform.position.y - 3.5f;
                if (this.gameObject.transform.position.y <= 7.5f && warned == false)
                {
                    Instantiate(Warning, Warningposition, transform.rotation);
                    warned = true;
                }
            }
            else if (left == true)
            {
                // With left set, the warning goes 2.5 to the enemy's right and spawns once x is
                // -8.5 or more; right mirrors this with -2.5 and 8.5.
                Warningposition.x = this.gameObject.transform.position.x + 2.5f;
                if (this.gameObject.transform.position.x >= -8.5f && warned == false)
                {
                    Instantiate(Warning, Warningposition, transform.rotation);
                    warned = true;
                }
            }
            else if (right == true)
            {
                Warningposition.x = this.gameObject.transform.position.x - 2.5f;
                if (this.gameObject.transform.position.x <= 8.5f && warned == false)
                {
                    Instantiate(Warning, Warningposition, transform.rotation);
                    warned = true;
                }
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("Player"))
        {
            // Only the object named "Player" scores on contact; other Player-tagged children are
            // ignored without being destroyed, and so is a contact after the credit is already
            // down, so ramming and shooting in one frame count the credit once.
            if(collision.gameObject.name != "Player" || destroycheck == false)
            {
                return;
            }
            else
            {
                // Ramming gives 1 credit, or 6 with lastcredit, but adds no score.
                if(lastcredit == true)
                {
                    Player.GetComponent<CreditPlayerControl>().creditcount += 5;
                }
                Player.GetComponent<CreditPlayerControl>().creditcount++;
                destroycheck = false;
                Debug.Log(Player.GetComponent<CreditPlayerControl>().creditcount);
            }

            // Destroy takes effect at the end of the frame, so the explosion and item below still
            // spawn at this position.
            Destroy(gameObject);
            Instantiate(explosionPrefab, transform.position, transform.rotation);

            if (itemFlag == true)
            {
                Instantiate(powerUpPrefab, transform.position, transform.rotation);
            }
        }

        if (collision.CompareTag("PlayerBullet"))
        {
            hp--;

            FlashCount = 0.1f;

            this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 0, 0);

            Instantiate(Hitsound, transform.position, transform.rotation);

            // Each bullet hit scores 100; the kill adds 100 more, plus another 100 if the enemy
            // carries an item, so a killing hit on an item carrier is worth 300.
            Score.GetComponent<CreditScoreControl>().score += 100;

            // destroycheck gives the kill once when shots or a ram land in the same frame.
            if (hp <= 0 && destroycheck == true)
            {
                Score.GetComponent<CreditScoreControl>().score += 100;

                if(itemFlag == true)
                {
                    

                    Score.GetComponent<CreditScoreControl>().score += 100;



                }

                Player.GetComponent<CreditPlayerControl>().creditcount++;
                if (lastcredit == true)
                {
                    Player.GetComponent<CreditPlayerControl>().creditcount += 5;
                    Debug.Log(Player.GetComponent<CreditPlayerControl>().creditcount);
                }
                destroycheck = false;

                Destroy(gameObject);
                Instantiate(explosionPrefab, transform.position, transform.rotation);
                
                if (itemFlag == true)
                {
                    Instantiate(powerUpPrefab, transform.position, transform.rotation);
                }
            }
        }
    }

}
