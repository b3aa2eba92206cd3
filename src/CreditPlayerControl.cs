/*
 * Controls the ship in the credits stage until skipcheck is set, which happens on Space or once
 * creditcount reaches 5. Before that, it reads the arrow keys for normalized movement and fires
 * one to three bullets per X press. CreditEnemyControl raises creditcount, and other scripts read
 * skipcheck to fade out and clear enemies, while this script flies the ship off and loads Clear.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CreditPlayerControl : MonoBehaviour
{
    private Rigidbody2D rb2d;
    private Vector2 direction;
    private float inputX;
    private float inputY;

    public float speed;

    public float Cannonlange;
    private Vector3 RightCannon;
    private Vector3 LeftCannon;

    public int CannonNum;

    public GameObject playerBulletPrefab;



    public bool skipcheck;
    private float skiptime;


    private BoxCollider2D Cl2d;

    public GameObject Shotsound;

    private Vector3 Clearmove;

    /// <summary>
    /// Set to 0 in Start and raised only by other scripts.
    /// </summary>
    public int creditcount;


    // Start is called before the first frame update
    void Start()
    {
        skipcheck = false;
        Cl2d = GetComponent<BoxCollider2D>();
        rb2d = GetComponent<Rigidbody2D>();
        creditcount = 0;
    }

    // Update is called once per frame
    void Update()
    {


        //砲塔をキャノンの横に持ってくる
        RightCannon = this.gameObject.transform.position;
        LeftCannon = this.gameObject.transform.position;
        // Side cannons sit Cannonlange to either side and Cannonlange below the ship; with 0.5,
        // the right one is at (+0.5, -0.5) from the ship.
        RightCannon.x += Cannonlange;
        LeftCannon.x -= Cannonlange;
        RightCannon.y -= Cannonlange;
        LeftCannon.y -= Cannonlange;


        if (skipcheck == false)
        {
            if (Input.GetKeyDown(KeyCode.X)) //弾を発射するｺｰﾄﾞ
            {
                Instantiate(Shotsound, transform.position, transform.rotation);
                Instantiate(playerBulletPrefab, transform.position, transform.rotation);
                // CannonNum 1 fires only the center shot, 2 adds the right cannon, and 3 or more
                // adds the left one too.
                if (CannonNum >= 2)
                {
                    Instantiate(playerBulletPrefab, RightCannon, transform.rotation);
                }
                if (CannonNum >= 3)
                {
                    Instantiate(playerBulletPrefab, LeftCannon, transform.rotation);
                }
            }

            // Left wins over Right, and Up over Down, when both are held.
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                inputX = -1;
            }

            else if (Input.GetKey(KeyCode.RightArrow))
            {
                inputX = 1;
            }

            else
            {
                inputX = 0;
            }

            if (Input.GetKey(KeyCode.UpArrow))
            {
                inputY = 1;
            }

            else if (Input.GetKey(KeyCode.DownArrow))
            {
                inputY = -1;
            }

            else
            {
                inputY = 0;
            }

            if (Input.GetKey(KeyCode.Space))
            {
                skipcheck = true;
            }

            // Normalizing keeps diagonal speed equal to straight speed: (1,1) becomes about
            // (0.707, 0.707).
            direction = new Vector2(inputX, inputY).normalized;

            rb2d.velocity = direction * speed;
        }

        // Checked every frame, so reaching 5 credits starts the same exit as Space.
        if(creditcount >= 5)
        {
            skipcheck = true;
        }

        // Moves only up, 0.08 per frame, while the collider is off so nothing can hit it, and loads
        // Clear after 2.5 seconds.
        if(skipcheck == true)
        {
            rb2d.velocity = Vector2.zero;
            Clearmove = transform.position;
            Clearmove.y += 0.08f;
            skiptime += Time.deltaTime;
            gameObject.transform.position = Clearmove;
            Cl2d.enabled = false;
            
            if (skiptime >= 2.5f)
            {
                SceneManager.LoadScene("Clear");
            }
        }
    }
}
