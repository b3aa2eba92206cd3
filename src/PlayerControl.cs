/*
 * Runs the player ship: arrow-key movement, X to fire one to three bullets, C for a bomb and Space
 * for an anchor drill. It also handles damage, pickups, helper spawns, death and the stage-clear
 * exit. Update picks one of three states (cleared, dead or alive), while the trigger callbacks
 * change the shared fields it reads, such as PlayerHP, CannonNum, Hitted, Playerstun and the
 * helper flags. Score is found by name at Start and receives pickup points.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerControl : MonoBehaviour
{

    Rigidbody2D rb2d;
    Vector2 direction;
    float inputX, inputY;
    public float speed;
    public GameObject playerBulletPrefab;
    public GameObject explosionPrefab;

    public GameObject DoublePlayerBulletPrefab;

    AudioSource sound;
    public AudioClip powerUpSound;

    SpriteRenderer sp;
    BoxCollider2D Cl2d;

    public bool isDead;
    float deadCount;

    public GameObject BombPrefab;

    float Lasercooltime;

    Vector3 thisLocation;
    Vector3 LaserLocation;

    bool Playerstun;

    public float Cannonlange;

    Vector3 RightCannon;
    Vector3 LeftCannon;

    public int CannonNum;

    public GameObject Shotsound;

    public GameObject AnchorDrill;
    public GameObject SwordCannonPrefab;

    float Creatcount;

    bool SwordOn;

     bool stopcount;

    bool ShuriOn;

    public GameObject ShuriShiledPrefab;

    bool EMPOn;

    public GameObject EMPRing;
    float empcount;

    int empnum;

    bool doublecheack;
    public float doublecount;

    public bool Canshotbomb;
    public float BombCooldown;
    public float BombCooldownMax;

    public int PlayerHP;

    public int DrillCount;
    public int DrillCountMax;

    bool Hitted;
    float hitoff;
    float hiton;
    float maxhitoff;

    public GameObject Hitsound;

    public bool clear;
    Vector3 Clearmove;
    float clearcount;

    public GameObject Score;

    // Start is called before the first frame update
    void Start()
    {
        sp = GetComponent<SpriteRenderer>();
        Cl2d = GetComponent<BoxCollider2D>();
        isDead = false;
        deadCount = 0;
        rb2d = GetComponent<Rigidbody2D>();
        sound = GetComponent<AudioSource>();
        thisLocation = Vector3.zero;
        LaserLocation = Vector3.zero;
        Lasercooltime = 4.0f;
        Playerstun = false;
        empnum = 0;
        doublecheack = false;
        Canshotbomb = true;
        Hitted = false;
        clear = false;
        Score = GameObject.Find("Score");
    }

    // Update is called once per frame
    void Update()
    {
        // Creatcount is zeroed on a SafeEnemy pickup, so the helpers below spawn one second after
        // that pickup.
        Creatcount += Time.deltaTime;

        if (clear == false)
        {
            if (isDead==false)
            {
                if (Playerstun == false)
                {


                    // Cannons sit Cannonlange to each side and Cannonlange lower: with 0.5 at
                    // (0,0), right is (0.5,-0.5) and left is (-0.5,-0.5).
                    RightCannon = gameObject.transform.position;
                    LeftCannon = gameObject.transform.position;
                    RightCannon.x = RightCannon.x + Cannonlange;
                    LeftCannon.x = LeftCannon.x - Cannonlange;
                    RightCannon.y = RightCannon.y - Cannonlange;
                    LeftCannon.y = LeftCannon.y - Cannonlange;

                    // Each press plays one shot sound and fires a center bullet; CannonNum 2 adds
                    // the right cannon, and 3 or more adds the left as well.
                    if (Input.GetKeyDown(KeyCode.X))
                    {
                        Instantiate(Shotsound, transform.position, transform.rotation);
                        Instantiate(playerBulletPrefab, transform.position, transform.rotation);
                        if (CannonNum >= 2) { Instantiate(playerBulletPrefab, RightCannon, transform.rotation); };
                        if (CannonNum >= 3) { Instantiate(playerBulletPrefab, LeftCannon, transform.rotation); };
                    }

                    // When both keys are held, left wins over right and up over down. Normalizing
                    // keeps diagonals at speed: (1,1) becomes about (0.71,0.71).
                    if (Input.GetKey(KeyCode.LeftArrow))
                    {
                        inputX = -1.0f;
                    }

                    else if (Input.GetKey(KeyCode.RightArrow))
                    {
                        inputX = 1.0f;

                    }
                    else { inputX = 0.0f; }

                    if (Input.GetKey(KeyCode.UpArrow))
                    {
                        inputY = 1.0f;
                    }

                    else if (Input.GetKey(KeyCode.DownArrow))
                    {
                        inputY = -1.0f;

                    }
                    else { inputY = 0.0f; }

                    direction = new Vector2(inputX, inputY).normalized;

                    rb2d.velocity = direction * speed;

                }

                else if (Playerstun)
                {
                    // While stunned by an EMP-tagged trigger, the ship holds still and cannot
                    // fire, since shooting sits in the branch above.
                    rb2d.velocity = Vector2.zero;
                }

                // Sword and Shuri helpers spawn once per pickup, because stopcount and the cleared
                // flag keep the next frame from repeating the spawn.
                if ((SwordOn == true) && (Creatcount >= 1) && stopcount == false)
                {
                    stopcount = true;
                    Instantiate(SwordCannonPrefab, transform.position, transform.rotation);
                    SwordOn = false;
                }

                if ((ShuriOn == true) && (Creatcount >= 1) && stopcount == false)
                {
                    stopcount = true;
                    Instantiate(ShuriShiledPrefab, transform.position, transform.rotation);
                    ShuriOn = false;
                }

                // empcount keeps counting while the EMP is off. empnum <= 4 admits counts 0 to 4,
                // which gives five rings per pickup, one per second.
                empcount += Time.deltaTime;
                if ((EMPOn == true) && (Creatcount >= 1) && stopcount == false && empcount >= 1 && empnum <= 4)
                {
                    empnum++;
                    empcount = 0;
                    Instantiate(EMPRing, transform.position, transform.rotation);
                    
                }

                // After a hit the sprite blinks, hidden about 0.05 s and shown about 0.25 s per
                // cycle, until maxhitoff reaches one second; damage is ignored while Hitted is
                // set.
                if (Hitted)
                {
                    maxhitoff += Time.deltaTime;

                    if (hitoff <= 0.05f)
                    {
                        hitoff += Time.deltaTime;
                        sp.enabled = false;
                        hiton = 0;
                    }

                    else if(hiton <= 0.25f)
                    {
                        hiton += Time.deltaTime;
                        // The shown phase ends once hiton passes 0.25; the next frame hides again.
                        if (hiton > 0.25f) { hitoff = 0; }
                        sp.enabled = true;
                    }

                    if(maxhitoff >= 1)
                    {
                        Hitted = false;
                    }
                }

                else { sp.enabled = true; }



                // Once the fifth ring is out, turns the EMP off and blocks further helper spawns
                // until the next pickup.
                if ((empnum >= 5) && (EMPOn == true))
                {
                    stopcount = true;
                    EMPOn = false;
                }
                

                // At 0 HP the ship is hidden and its collider disabled, so no further triggers
                // reach it during the death delay.
                if (PlayerHP <= 0)
                {
                    isDead = true;
                    sp.enabled = false;
                    Cl2d.enabled = false;
                }
                
            }

            else if (isDead)
            {
                // The GameOver scene loads once the ship has been dead for 2.5 s; Destroy only
                // takes effect at the end of the frame.
                deadCount += Time.deltaTime;

                if (deadCount >= 2.5f)
                {
                    Destroy(gameObject);
                    SceneManager.LoadScene("GameOver");

                }
            }
        }

        else
        {
            // On stage clear, the ship rises 0.08 units per frame (not per second) with its
            // collider off, and the Credit scene loads after 3.5 s.
            Clearmove = transform.position;
            Clearmove.y += 0.08f;
            GetComponent<Transform>().position = Clearmove;
            Cl2d.enabled = false;
            clearcount += Time.deltaTime;

            if (clearcount >= 3.5f)
            {
                SceneManager.LoadScene("Credit");
            }
        }

        // Code from here runs in every state: alive, dead or cleared. The bomb spawns 0.04 right
        // of and 5.47 above the ship.
        thisLocation = transform.position;
        LaserLocation.x = thisLocation.x + 0.04f;
        LaserLocation.y = thisLocation.y + 5.47f;
        LaserLocation.z = thisLocation.z;

        // Lasercooltime starts at 4, so the first bomb is ready at once.
        Lasercooltime += Time.deltaTime;

       if (Input.GetKeyDown(KeyCode.C))
       {
            // A press with Canshotbomb set zeroes BombCooldown even when the 4 s Lasercooltime
            // blocks the bomb. Firing needs both 4 s since the last bomb and BombCooldownMax of
            // cooldown counted from the last press.
            if (Canshotbomb)
            {
                BombCooldown = 0;

                if (Lasercooltime >= 4)
                {

                    Instantiate(BombPrefab, LaserLocation, transform.rotation);
                    Lasercooltime = 0;
                    Canshotbomb = false;
                }

            }
        }

        if (Canshotbomb == false)
        {
            BombCooldown += Time.deltaTime;

            if (BombCooldown >= BombCooldownMax)
            {
                Canshotbomb = true;
            }
        }

        

        // DrillCount is capped at 100. Space fires an AnchorDrill only once the count reaches
        // DrillCountMax, then empties it.
        if (DrillCount > 100) { DrillCount = 100; }

        if (Input.GetKeyDown(KeyCode.Space) && DrillCountMax <= DrillCount)
        {
            Instantiate(AnchorDrill, transform.position, transform.rotation);
            DrillCount = 0;
        }

        // doublecheack blocks another SafeEnemy pickup for 5 s.
        if (doublecheack) { doublecount += Time.deltaTime; }
        if (doublecount >= 5)
        {
            doublecount = 0;
            doublecheack = false;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (Hitted == false)
        {
            // Enemy bodies and enemy bullets cost the same: 1 HP, an explosion and hit sound, and
            // one cannon, never dropping below 1.
            if (collision.CompareTag("Enemy"))
            {
                maxhitoff = 0f;
                Hitted = true;
                PlayerHP -= 1;
                Instantiate(explosionPrefab, transform.position, transform.rotation);
                Instantiate(Hitsound, transform.position, transform.rotation);
                if (CannonNum >= 2) { CannonNum -= 1; }
            }

            if (collision.CompareTag("EnemyBullet"))
            {
                maxhitoff = 0f;
                Hitted = true;
                PlayerHP -= 1;
            
                Instantiate(explosionPrefab, transform.position, transform.rotation);
                Instantiate(Hitsound, transform.position, transform.rotation);
                if (CannonNum >= 2) { CannonNum -= 1; }
            }


        }


        // A PowerUp adds 300 score and a cannon, up to 3; at 3 cannons it restores 1 HP instead,
        // up to 3.
        if (collision.CompareTag("PowerUp"))
        {
            Score.GetComponent<ScoreControl>().score += 300;

            if (CannonNum < 3) { CannonNum += 1; }
            else if ((CannonNum == 3) && (PlayerHP < 3) ) { PlayerHP += 1; }
            sound.clip = powerUpSound;
            sound.Play();
            
        }

        // Playerstun stays set until a trigger with the same tag exits.
        if (collision.CompareTag("EMP"))
        {
            Playerstun = true;
        }

        // SafeEnemy1, 2 and 3 arm the Shuri shield, sword cannon and EMP helpers respectively.
        // Each resets Creatcount and stopcount so its helper spawns a second later.
        if ((collision.CompareTag("SafeEnemy1")) && doublecheack == false)
        {


            stopcount = false;

            Creatcount = 0;

            ShuriOn = true;

            doublecheack = true;
        }

        if ((collision.CompareTag("SafeEnemy2")) && doublecheack == false)
        {


            stopcount = false;

            Creatcount = 0;

            SwordOn = true;

            doublecheack = true;
        }


        if ((collision.CompareTag("SafeEnemy3")) && doublecheack == false)
        {


            stopcount = false;

            Creatcount = 0;

            EMPOn = true;

            // empnum restarts so the new EMP gets its full five rings.
            empnum = 0;

            doublecheack = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("EMP"))
        {
            Playerstun = false;
        }
    }

}
