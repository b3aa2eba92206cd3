/*
 * Runs a boss fight. Each frame Update counts down its timers, then takes one of three branches by
 * hp. Above 300 hp the boss cycles three timed attack patterns chosen by Pattern (1, then 2, then
 * 3, then back to 1). From 300 down to 1 hp it runs a single chase-and-sweep pattern. At 0 hp it
 * flashes and mutes the boss music, and after 2.5 seconds it swaps itself for the Deadboss object.
 * The two trigger handlers take hp off, add score and start a 0.1 second red flash through
 * FlashCount, which the live branches of Update turn back to their resting colour. Pattern
 * counters are fields kept across frames, so each pattern clears them when it hands over.
 */
using UnityEngine;

public class EnemyBossControl : MonoBehaviour
{
    //移動パターンを指示する変数
    public int Pattern;

    private Rigidbody2D rb2d; //Rigidbody2D格納用
    private Vector2 direction;//移動方向参照用

    public float speed;//移動速度調整用

    //座標用変数
    private Vector3 catapult;
    private Vector3 ThisLocation;
    private Vector3 PlayerLocation;

    /// <summary>
    /// Seconds spent in pattern 1; at 10 it hands over to pattern 2. Pat2Count ends pattern 2 at 15
    /// seconds and Pat3Count ends pattern 3 at 23.
    /// </summary>
    private float Pat1Count; //パターン1のカウント
    private float Pat2Count;
    private float Pat3Count;

    /////パターン1用/////////////
    public float shotenemycount; //スイングのカウント
    public float shotenemycountMAX; //カウントの最大値
    public GameObject SwordEnemy;//スイング
    public GameObject ShuriEnemy;//しゅりけん
    public GameObject Octoenemy;//くも

    public GameObject SwordEnemySP;//スイング強化版
    public GameObject ShuriEnemySP;//しゅりけん強化版
    public GameObject OctoenemySP;//くも強化版

    ////////////////////////////

    /////パターン1,2弾用////////////
    private Quaternion LeftShot; //左に曲がる回転力
    private Quaternion RightShot;//右に曲がる回転力
    public GameObject enemyBulletPrefab;//敵の弾丸
    /// <summary>
    /// One shot timer shared by patterns 1 to 3. It is compared with bulletcountMax,
    /// bulletcountMax2 or bulletcountMax3 depending on the pattern, and is cleared when patterns 1,
    /// 2 and 3 hand over.
    /// </summary>
    public float bulletcount;//カウント
    public float bulletcountMax;//パターン1カウント最大値
    public float bulletcountMax2;//パターン2カウント最大値
    public float bulletcountMax3;//パターン3カウント最大値
    ///////////////////////////////

    /////パターン2用///////////////
    int Pattern2locint;
    public GameObject Pat2Loc1;//定位置1
    public GameObject Pat2Loc2;//定位置2
    public GameObject Pat2Loc3;//定位置3
    /////////////////////////////

    /////自分の位置プレイヤーの位置変数//////
    Transform mytransform;
    /////////////////////////////////////////
    
    public int hp;//ボスhp

    public GameObject Player;//プレイヤー

    /// <summary>
    /// Whether the next warp drops a shuriken enemy. It starts false, so the first warp of the
    /// fight drops none; each warp then sets it true, so every later warp drops one.
    /// </summary>
    private bool shurican;//パターン2用
    private float InPat2Count;//パターン2用

    public GameObject warpsound;//ワープ音

    //// 点滅時間をカウントする変数 ////
    private float FlashCount;//点滅カウント
    //////////////////////////////////

    //////パターン3用//////
    Vector3 octolocation;
    /////////////////////

    private float Hitcount; //飛び道具用癖付け
    public GameObject Hitsound;//被弾時サウンド

    private float InPat3Count;//パターン3内カウント

    public float changeAngle;//パターン3用

    ////敵沸き用////
    private float nowangle;
    private float enemylocx;
    private Vector3 enemyloc;
    private float enemyspawn;
    private int enemypattern;
    /////////////

    public GameObject Score;//スコア

    public GameObject Deadboss;//爆発の変更後
    /// <summary>
    /// Seconds since hp reached 0; at 2.5 the boss is replaced.
    /// </summary>
    public float deadcount;

    /// <summary>
    /// Death flash phase: the sprite is red while this is 0 or above and white while it is
    /// negative.
    /// </summary>
    public float flashcount2;

    public GameObject BossBGM;//BGM

    /// <summary>
    /// Limits the death sound and the 3000 score bonus to the first dying frame.
    /// </summary>
    private bool secheck;
    ////スコア
    public GameObject deadse;//死亡音

    /// <summary>
    /// Counts minion spawns in the current pattern so the stronger SP prefab can be picked;
    /// patterns 1 and 2 clear it when they end.
    /// </summary>
    private int elitecount;

    public GameObject Warpeffect;

    /// <summary>
    /// Lets the warp effect spawn only once per stay at a marker in pattern 2.
    /// </summary>
    public bool effectcheck;
    // Start is called before the first frame update
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();//Rigidbody2D取得
        Player = GameObject.Find("Player");
        /////回転力の初期化////
        LeftShot = Quaternion.AngleAxis(30, new Vector3(0, 0, 1));//左回転の初期化
        RightShot = Quaternion.AngleAxis(-30, new Vector3(0, 0, 1));//右回転の初期化
        //////////////////////

        Pattern2locint = 2;
        Pat2Loc1 = GameObject.Find("Pat2bossPositon1");
        Pat2Loc2 = GameObject.Find("Pat2bossPositon2");
        Pat2Loc3 = GameObject.Find("Pat2bossPositon3");

        // Left end of the pattern 3 spawn row. Five enemies go at x -6, -3, 0, 3 and 6.
        octolocation = new Vector3(-6.0f, 3.2f, 0);

        // Only y and z of the start position are kept for pattern 4 spawns; x is overwritten from
        // enemylocx each frame.
        enemyloc = transform.position;
        enemypattern = 1;

        Score = GameObject.Find("Score");
        // Found by the name of a spawned clone. The death branch mutes its AudioSource.
        BossBGM = GameObject.Find("BossBGM(Clone)");

        secheck = true;

        elitecount = 0;

        effectcheck = true;
        nowangle = 270;
    }

    // Update is called once per frame
    void Update()
    {
        // カウント処理 //
        Hitcount -= Time.deltaTime;//Hitカウント
        FlashCount -= Time.deltaTime;//点滅カウント

        // Minion spawn point for pattern 1, one unit above the boss.
        catapult = this.gameObject.transform.position;//座標取得
        catapult.y++;

        PlayerLocation = Player.transform.position;
        ThisLocation = this.gameObject.transform.position;
        mytransform = this.transform;//交差位置取得
        
        // Dying branch. It runs on every frame after hp reaches 0 and returns before any pattern
        // code, so the boss no longer moves or attacks.
        if (hp <= 0)
        {
            if (secheck)
            {
                Instantiate(deadse, transform.position, transform.rotation);
                Score.GetComponent<ScoreControl>().score += 3000;
                secheck = false;
            }
            flashcount2 += Time.deltaTime;
            deadcount += Time.deltaTime;
            rb2d.velocity = Vector2.zero;
            BossBGM.GetComponent<AudioSource>().mute = true;
            // Flash cycle traced: flashcount2 climbs from 0 to 0.2 while the sprite is red, jumps
            // to -0.2, then climbs back to 0 while it is white, so the boss blinks every 0.4
            // seconds.
            if (flashcount2 >= 0)
            {
                this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.000f, 0.000f);
                if (flashcount2 >= 0.2)
                {
                    flashcount2 = -0.2f;
                }
            }
            else
            {
                this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f);
            }
            // After 2.5 seconds the Deadboss object appears at the same place and this boss is
            // destroyed.
            if (deadcount >= 2.5f)
            {
                Instantiate(Deadboss, transform.position, transform.rotation);
                Destroy(this.gameObject);
            }
            return;
        }
            // Above 300 hp the three-pattern cycle runs; from 300 down to 1 only pattern 4 runs.
            if (hp > 300)
        {
            // 点滅処理//
            if (FlashCount <= 0)
            {
                // White ends the 0.1 second red hit flash that the trigger handlers start.
                this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f);
            }
            ///パターン1///
            if (Pattern == 1)
            {
                // カウント処理 //
                Pat1Count += Time.deltaTime;
                shotenemycount += Time.deltaTime;
                bulletcount += Time.deltaTime;

                // Chase on x only: the boss moves left or right at speed toward the player, and
                // the 0.1 unit band below stops it once it is that close to the player's x.
                if (PlayerLocation.x < ThisLocation.x)
                {
                    direction = transform.right * -1;
                    rb2d.velocity = direction * speed;
                }
                if (PlayerLocation.x > ThisLocation.x)
                {
                    direction = transform.right * 1;
                    rb2d.velocity = direction * speed;
                }//プレイヤーの位置にAIを寄せる

                if (-0.1 <= PlayerLocation.x - ThisLocation.x &&
                   PlayerLocation.x - ThisLocation.x <= 0.1)
                {
                    rb2d.velocity = Vector2.zero;
                }//一定時間内にプレイヤーのx座標に
                 //ボスのx座標を合わせたら移動をやめる

                if (bulletcount >= bulletcountMax)
                {
                    // Three shots: one along the boss's rotation and two at the fixed +30 and -30
                    // degree rotations.
                    Instantiate(enemyBulletPrefab, transform.position, transform.rotation);
                    Instantiate(enemyBulletPrefab, transform.position, LeftShot);
                    Instantiate(enemyBulletPrefab, transform.position, RightShot);
                    bulletcount = 0.0f;

                }//カウントが弾丸の発射制限時間を超えたら

                // Each minion spawn counts up elitecount. Only the third spawn of a pattern 1 run
                // is the SP version; later ones are plain again until the count is cleared.
                if (shotenemycount >= shotenemycountMAX)
                {
                    elitecount++;
                    if (elitecount == 3)
                    {
                        
                            Instantiate(SwordEnemySP, catapult, transform.rotation);
                        
                    }
                    else
                    {
                        Instantiate(SwordEnemy, catapult, transform.rotation);
                    }

                    
                    
                    shotenemycount = 0.0f;

                }//カウントが弾丸の発射制限時間を超えたら

                // After 10 seconds hand over to pattern 2, clearing the timers and the elite count
                // so pattern 2 starts from zero.
                if (Pat1Count >= 10f)
                {
                    Pattern++;
                    shotenemycount = 0;
                    bulletcount = 0;
                    Pat1Count = 0;
                    elitecount = 0;
                }//カウントが管理時間を超えたら  
            }///パターン1/////////////////////////////////////////////////////

            ///パターン2//////////////////////////////////////////////

            if (Pattern == 2)
            {
                // The position is snapped to the current marker every frame, so a warp is only a
                // change of Pattern2locint.
                if (Pattern2locint == 1)
                {
                    transform.position = Pat2Loc1.transform.position;
                }
                if (Pattern2locint == 2)
                {
                    transform.position = Pat2Loc2.transform.position;
                }
                if (Pattern2locint == 3)
                {
                    transform.position = Pat2Loc3.transform.position;
                }//ボスの位置を順番に決める
                 // カウント処理 //
                Pat2Count += Time.deltaTime;
                InPat2Count += Time.deltaTime;
                bulletcount += Time.deltaTime;


                // Each stay at a marker lasts 1.5 seconds. At 0.7 seconds the warp effect appears
                // once. At 1.5 seconds the boss drops a shuriken enemy (from the second warp on),
                // plays the warp sound and moves to the next marker.
                if (InPat2Count >= 0.7f && effectcheck)
                {
                    Instantiate(Warpeffect, transform.position, transform.rotation);
                    effectcheck = false;
                }

                if (InPat2Count >= 1.5)
                {
                    if (InPat2Count >= 0.75 && shurican)
                    {
                        elitecount++;
                        // Here every third shuriken spawn (3, 6, 9, ...) is the SP version, unlike
                        // the single check in pattern 1.
                        if (elitecount % 3 == 0)
                        {
                            Instantiate(ShuriEnemySP, transform.position, transform.rotation);
                            
                        }
                        else
                        {
                            Instantiate(ShuriEnemy, transform.position, transform.rotation);
                        }
                        

                        shurican = false;

                    }


                    Instantiate(warpsound, transform.position, transform.rotation);

                    InPat2Count = 0.0f;
                    shurican = true;
                    Pattern2locint++;
                    effectcheck = true;
                    // Wrap 3 back to 1, so the markers are visited 2, 3, 1, 2, and so on.
                    if (Pattern2locint > 3)
                    {
                        Pattern2locint = 1;
                    }
                }//ワープ時初期化関連+位置を順番に決める

                if (bulletcount >= bulletcountMax2)//弾幕発射
                {
                    // Scans angles 270 to 459 and fires at each multiple of 18: 270, 288, ...,
                    // 450, eleven bullets spread over 180 degrees.
                    for (int i = 270; i < 460; i++)
                    {
                        if (i % 18 == 0)
                        {
                            Instantiate(enemyBulletPrefab, transform.position, Quaternion.AngleAxis(i, new Vector3(0, 0, 1)));
                        }

                    }

                    bulletcount = 0.0f;
                }

                // After 15 seconds park at marker 2 and zero the velocity for pattern 3, which
                // sets no velocity of its own.
                if (Pat2Count >= 15f)
                {
                    this.transform.position = Pat2Loc2.transform.position;
                    Pattern++;

                    shotenemycount = 0;
                    bulletcount = 0.0f;
                    Pat2Count = 0;
                    rb2d.velocity = Vector2.zero;
                    elitecount = 0;
                }//カウントが管理時間を超えたら
            }///パターン2////////////////////////////////////////////////////
            if (Pattern == 3)
            {
                // カウント処理 //
                Pat3Count += Time.deltaTime;
                InPat3Count += Time.deltaTime;

                // Every 8 seconds spawn a row of five Octoenemy at y 3.2, with x stepping by 3
                // from -6, then reset x for the next row.
                if (InPat3Count >= 8)
                {

                    for (int i = 0; i < 5; i++)
                    {
                        Instantiate(Octoenemy, octolocation, transform.rotation);
                        octolocation.x += 3;
                    }
                    octolocation.x = -6;

                    InPat3Count = 0;
                }//8秒に1回スポーン


                bulletcount += Time.deltaTime;

                if (bulletcount >= bulletcountMax3)
                {
                    // Aim angle in degrees: Atan2(dx, boss.y - player.y) gives 0 when the player
                    // is straight below and 90 when the player is level and to the right.
                    float angle = Mathf.Atan2(Player.transform.position.x - transform.position.x, transform.position.y - Player.transform.position.y) * 180f / Mathf.PI;
                    // Rotating by -(angle + changeAngle) about -z is the same as rotating by angle
                    // + changeAngle about +z, so changeAngle is added as an offset to the aim.
                    Instantiate(enemyBulletPrefab, transform.position, Quaternion.AngleAxis(-(angle + changeAngle), new Vector3(0, 0, -1)));
                    bulletcount = 0.0f;
                }//発射カウント計測

                // After 23 seconds return to pattern 1.
                if (Pat3Count >= 23)
                {
                    Pattern = 1;

                    Pat3Count = 0;
                    bulletcount = 0;

                }


            }////パターン3/////////////////////////////////////////////////


        }
        else if (hp > 0)
        {
            ///パターン4///
            // 点滅処理//
            if (FlashCount <= 0)
            {
                // In the low-hp phase the resting colour is cyan instead of white.
                this.gameObject.GetComponent<SpriteRenderer>().color = new Color(0.000f, 1.0f, 1.0f);
            }

            // Same x chase as pattern 1, running on every frame of this phase.
            if (PlayerLocation.x < ThisLocation.x)
            {
                direction = transform.right * -1;
                rb2d.velocity = direction * speed;
            }
            if (PlayerLocation.x > ThisLocation.x)
            {
                direction = transform.right * 1;
                rb2d.velocity = direction * speed;
            }//プレイヤーの位置にAIを寄せる

            if (-0.1 <= PlayerLocation.x - ThisLocation.x &&
               PlayerLocation.x - ThisLocation.x <= 0.1)
            {
                rb2d.velocity = Vector2.zero;
            }
            //一定時間内にプレイヤーのx座標に
            //ボスのx座標を合わせたら移動をやめる            ///パターン4/////////////
            if (nowangle % 18 == 0)
            {
                Instantiate(enemyBulletPrefab, transform.position, Quaternion.AngleAxis(nowangle, new Vector3(0, 0, 1)));
            }

            nowangle += 1;
            if (nowangle >= 270 + 180)
            {
                nowangle = 270;
            }
            enemyspawn += Time.deltaTime;
            // Spawn x steps by 1 each frame: 1, 2, ..., 7, then -6, -5, ..., 7, because the reset
            // to -7 is stepped once more before it is used. The x a spawn gets depends on which
            // frame the 2 second timer fires.
            enemylocx += 1.0f;
            enemyloc.x = enemylocx;
            if (enemylocx == 7)
            {
                enemylocx = -7;
            }
            // Every 2 seconds spawn one plain minion, cycling through SwordEnemy, ShuriEnemy and
            // Octoenemy.
            if (enemyspawn >= 2)
            {
                if (enemypattern == 1)
                {
                    Instantiate(SwordEnemy, enemyloc, transform.rotation);
                    enemypattern++;
                }
                else if(enemypattern == 2)
                {
                    Instantiate(ShuriEnemy, enemyloc, transform.rotation);
                    enemypattern++;
                }
                else if(enemypattern == 3)
                {
                    Instantiate(Octoenemy, enemyloc, transform.rotation);
                    enemypattern = 1;
                }
                enemyspawn = 0;
            }
            ///パターン4/////////////////////////////////////////////////
        }
    }
        
    /// <summary>
    /// Each player bullet costs 1 hp, adds 200 score and one DrillCount, and starts a 0.1 second
    /// red flash; once hp is down to 0 the dying boss takes no more hits.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        
        if (collision.CompareTag("PlayerBullet") && hp > 0)//弾に当たったら
        {
            Player.GetComponent<PlayerControl>().DrillCount += 1;
            hp -= 1;
            FlashCount = 0.1f;
            this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.000f, 0.000f);
            Score.GetComponent<ScoreControl>().score += 200;

        }
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.CompareTag("Bomb"))//弾に当たったら
        {
            // A bomb hits while overlapping, at most once every 0.2 seconds, until hp is down to 0.
            if (Hitcount <= 0 && hp > 0)
            {
                hp -= 1;
                Hitcount = 0.2f;
                Instantiate(Hitsound, transform.position, transform.rotation);
                FlashCount = 0.1f;
                this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.000f, 0.000f);
                Score.GetComponent<ScoreControl>().score += 200;
            }
        }
    }
}
