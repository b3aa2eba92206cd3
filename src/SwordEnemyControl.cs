/*
 * Drives an enemy that enters hidden and harmless, then becomes visible and collidable once inside
 * the play area. PlayerBullet hits and Bomb overlap damage it, an EMPRing stuns it, and an Anchor
 * turns it into a SafeEnemy. Damage flashes it red and adds score to the Score object and drill
 * charge to the player's PlayerControl. On death it explodes, and when itemFlag is set it drops a
 * power-up and adds a 200 bonus. It can also spawn one Warning object ahead of its path.
 */
using UnityEngine;

public class SwordEnemyControl : MonoBehaviour
{

    Rigidbody2D rb2d;
    Vector2 direction;
    public float speed;
    public int hp;
    public GameObject explosionPrefab;
    public GameObject powerUpPrefab;
    public bool itemFlag;
    SpriteRenderer sp;
    Collider2D col2d;

    public int cameraSizex;

    public int cameraSizey;

    public GameObject SafeEnemy;

    float Hitcount;

    public GameObject Hitsound;

    float FlashCount;

    bool isstuned;
    float stuncount;

    public GameObject Player;

    public GameObject Warning;
    Vector3 Warningposition;

    public bool warned;

    public bool left;
    public bool right;

    public bool nonbossshot;

    bool incheck;
    public float outspeed;

    public GameObject Score;
    // Start is called before the first frame update
    void Start()
    {
        Player = GameObject.Find("Player");
        rb2d = GetComponent<Rigidbody2D>();
        sp = GetComponent<SpriteRenderer>();
        col2d = GetComponent<Collider2D>();
        col2d.enabled = false;
        sp.enabled = false;

        // Moves along its own down direction at outspeed until it passes the entry check in
        // Update.
        direction = transform.up * -1;
        rb2d.velocity = direction * outspeed;

        incheck = true;

        warned = false;
        Warningposition = gameObject.transform.position;

        Score = GameObject.Find("Score");
    }

    // Update is called once per frame
    void Update()
    {
        // Entry check: y below 5 and x inside ±6.7. Clearing incheck makes the switch to speed and
        // the enabling happen only once.
        if ((transform.position.y < 5) && (-6.7f < transform.position.x) && (transform.position.x < 6.7f) && (incheck))
        {
            col2d.enabled = true;
            sp.enabled = true;
            rb2d.velocity = direction * speed;
            

            incheck = false;
        }

        Hitcount -= Time.deltaTime;
        FlashCount -= Time.deltaTime;

        // The red tint set on a hit lasts 0.1 s; after that FlashCount is below 0 and white is
        // restored each frame.
        if (FlashCount <= 0.0f)
        {
            gameObject.GetComponent<SpriteRenderer>().color = new Color(1,1,1);
        }

        if (isstuned)
        {
            rb2d.velocity = Vector2.zero;
            stuncount += Time.deltaTime;
        }

        // A stun holds the enemy still for 0.5 s, then restores its entry velocity; a second
        // EMPRing during the stun does not reset stuncount.
        if (stuncount >= 0.5f)
        {
            rb2d.velocity = direction * speed;
            isstuned = false;
            stuncount = 0.0f;
        }

        // With nonbossshot set, one Warning is placed ahead of the path. It goes 3.5 below when
        // moving straight, 2.5 to the right for left and 2.5 to the left for right, once the enemy
        // crosses y 7.5, x -8.5 or x 8.5 respectively. Only one axis of Warningposition changes;
        // the other keeps its spawn value.
        if (nonbossshot)
        {
            if ((left == false) && (right == false))
            {
                Warningposition.y = gameObject.transform.position.y - 3.5f;
                
                if ((gameObject.transform.position.y <= 7.5f) && (warned == false))
                {
                    Instantiate(Warning, Warningposition, transform.rotation);
                    warned = true;
                }
            }

            else if (left == true)
            {
                Warningposition.x = gameObject.transform.position.x + 2.5f;

                if ((gameObject.transform.position.x >= -8.5f) && (warned == false))
                {
                    Instantiate(Warning, Warningposition, transform.rotation);
                    warned = true;
                }
            }

            else if (right == true)
            {
                Warningposition.x = gameObject.transform.position.x - 2.5f;

                if ((gameObject.transform.position.x <= 8.5f) && (warned == false))
                {
                    Instantiate(Warning, Warningposition, transform.rotation);
                    warned = true;
                }
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            // Objects tagged Player under another name are ignored. Touching the player itself
            // removes the enemy without awarding score.
            if (collision.gameObject.name != "Player")
            {
                return;
            }
            Destroy(this.gameObject);
            Instantiate(explosionPrefab, transform.position, transform.rotation);

            if (itemFlag) { Instantiate(powerUpPrefab, transform.position, transform.rotation); }

            

        }

        if (collision.CompareTag("PlayerBullet"))
        {
            hp -= 1;
            FlashCount = 0.1f;
            gameObject.GetComponent<SpriteRenderer>().color = new Color(1,0,0);
            Instantiate(Hitsound, transform.position, transform.rotation);

            // Each bullet hit adds 1 drill charge and 100 score, and the hit that leaves hp at 1
            // adds 5 more charge. With hp 3, three hits give 100, 100 and 400 score, and 1, 6 and
            // 1 charge.
            Player.GetComponent<PlayerControl>().DrillCount += 1;
            Score.GetComponent<ScoreControl>().score += 100;

            if (hp == 1) { Player.GetComponent<PlayerControl>().DrillCount += 5; }

            // A kill adds 300, plus 200 more for an item carrier. Only the hit that takes hp to
            // exactly 0 kills, so a second hit before the deferred Destroy gives no second kill.
            if (hp == 0)
            {
                Score.GetComponent<ScoreControl>().score += 300;
                if (itemFlag) { Score.GetComponent<ScoreControl>().score += 200; }

                // Destroy takes effect at the end of the frame, so the explosion and drop below
                // still spawn at this position.
                Destroy(this.gameObject);
                Instantiate(explosionPrefab, transform.position, transform.rotation);

                if (itemFlag) { Instantiate(powerUpPrefab, transform.position, transform.rotation); }

                
            }
        }

        if (collision.CompareTag("Anchor"))
        {
            // An Anchor swaps the enemy for a SafeEnemy with no score, still dropping the power-up
            // when itemFlag is set.
            Destroy(this.gameObject);
            Instantiate(Hitsound, transform.position, transform.rotation);
            Instantiate(SafeEnemy, transform.position, transform.rotation);

            if (itemFlag) { Instantiate(powerUpPrefab, transform.position, transform.rotation); }

            
        }

        if (collision.CompareTag("EMPRing"))
        {
            isstuned = true;
        }

     
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.CompareTag("Bomb"))
        {
            // While a Bomb overlaps, Hitcount lets damage repeat every 0.2 s: 100 score per tick,
            // no drill charge, and the same 300 and 200 kill bonuses.
            if (Hitcount <= 0)
            {
                Score.GetComponent<ScoreControl>().score += 100;

                FlashCount = 0.1f;
                gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 0, 0);
                hp -= 1;
                Hitcount = 0.2f;
                Instantiate(Hitsound, transform.position, transform.rotation);

                if (hp == 0)
                {
                    if (itemFlag) { Score.GetComponent<ScoreControl>().score += 200; }
                    Score.GetComponent<ScoreControl>().score += 300;
                    Destroy(this.gameObject);
                    Instantiate(explosionPrefab, transform.position, transform.rotation);

                    if (itemFlag) { Instantiate(powerUpPrefab, transform.position, transform.rotation); }

                    
                }
            }
        }

        
    }




}
