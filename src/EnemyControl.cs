/*
 * Drives a basic enemy that arrives from above. It starts hidden, with its collider off, moving
 * down at outspeed. The first time its y drops below cameraSize, it shows itself, turns its
 * collider on, switches to speed and fires every shotDelayMax seconds. Player bullets and bomb
 * overlaps cost hp and add score, and at hp 0 it explodes and may drop a power-up. An Anchor hit
 * swaps it for SafeEnemy, an EMPRing hit halts it for 0.5 seconds, and touching the player
 * destroys it.
 */
using UnityEngine;

public class EnemyControl : MonoBehaviour
{
    private Rigidbody2D rb2d; // enemyの2Dのrigidbody情報格納用
    private Vector2 direction;//enemyの方向格納用

    public float speed;//enemyのスピード
    public int hp;//enemyのHP
    
    public GameObject enemyBulletPrefab;//enemyの弾
    public float shotDelay;//enemyの弾のカウント
    public float shotDelayMax;


    public GameObject explosionPrefab;//爆発エフェクト
    public GameObject powerUpPrefab;//パワーアップアイテム

    /// <summary>
    /// When set, every death path here drops powerUpPrefab, and a kill by damage adds 200 score on
    /// top of the 300.
    /// </summary>
    public bool itemFlag; //あるとき／なしのとき
    private SpriteRenderer sp;//スプライト格納用
    private Collider2D col2d;//コライダー情報格納用

    public int cameraSize;//カメラサイズ

    public bool canShot;//敵が撃っていいかのフラグ
    private float Hitcount; //飛び道具用癖付け
    public GameObject Hitsound;//被弾時サウンド

    // ///点滅時間をカウントする変数 ////
    private float FlashCount;//点滅カウント
    /////////////////////////////////

    public GameObject SafeEnemy;//固定する敵

    /// <summary>
    /// SP enemies add two shots at the fixed +30 and -30 degree rotations to each volley.
    /// </summary>
    public bool SPenemy;

    private Quaternion LeftShot; //左に曲がる回転力
    private Quaternion RightShot;//右に曲がる回転力

    /// <summary>
    /// Set by an EMPRing hit. While it is set, velocity is held at zero and stuncount runs.
    /// </summary>
    private bool isstuned;//時間で動かない処理のため
    private float stuncount;//上記に同じ

    public GameObject Player;//プレイヤー

    /// <summary>
    /// Stays true until the entry step runs, so that step runs only once.
    /// </summary>
    private bool incheck;//エネミーが生成されたら入れない処理のため
    public float outspeed;//エネミーが出て来るときのスピード
      
    public GameObject Score;//スコア



    // Start is called before the first frame update
    void Start()
    {
        //////回転力の初期化///
        LeftShot = Quaternion.AngleAxis(30, new Vector3(0, 0, 1));//左回転の初期化
        RightShot = Quaternion.AngleAxis(-30, new Vector3(0, 0, 1));//右回転の初期化
        ////////////////////
        
        Player = GameObject.Find("Player");
        rb2d = GetComponent<Rigidbody2D>();//Rigidbody2D取得
        sp = GetComponent<SpriteRenderer>();//Spriteを取れるように
        col2d = GetComponent<Collider2D>();//Colliderを取れるように
        // Collider and sprite stay off until entry, so the enemy can't be hit or seen while it
        // moves in.
        col2d.enabled = false;//Colliderなし
        sp.enabled = false;//初期の敵のspriteの表示オフ
        canShot = false;//初期では撃てないように
        // direction is set once here, straight down in the enemy's own frame, and is reused for
        // every later velocity change.
        direction = transform.up * -1;//初期の敵の方向
        rb2d.velocity = direction * outspeed;

        incheck = true;

        stuncount = 0;

        Score = GameObject.Find("Score");
    }

    // Update is called once per frame
    void Update()
    {
        // Entry step: once y is below cameraSize, turn on the collider, sprite and shooting, and
        // change from outspeed to speed.
        if (this.transform.position.y < cameraSize &&
            incheck)//条件を満たしたらフレーム内に入ったとき
        {
            col2d.enabled = true;//Collider有効
            sp.enabled = true;//敵の表示オン
            canShot = true;//発射可能に
            rb2d.velocity = direction * speed;
            incheck = false;
        }

        if (canShot)
        {
            shotDelay += Time.deltaTime;
            // The timer must pass shotDelayMax strictly, and it restarts from 0 after each volley.
            if (shotDelay > shotDelayMax)
            {
                if (SPenemy)
                {
                    Instantiate(enemyBulletPrefab, transform.position, LeftShot);//発射
                    Instantiate(enemyBulletPrefab, transform.position, RightShot);
                }
                Instantiate(enemyBulletPrefab, transform.position, transform.rotation);//発射
                shotDelay = 0.0f;
            }
        }//発射間隔が最大値を超えたら

        Hitcount -= Time.deltaTime;//Hitカウント
        FlashCount -= Time.deltaTime;//点滅カウント

        // 点滅処理//
        if (FlashCount <= 0)
        {
            this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f);
        }

        // While stunned, velocity is zeroed every frame. After 0.5 seconds of stun it is restored
        // to direction * speed. Another EMPRing hit during a stun does not restart the 0.5
        // seconds.
        if (isstuned)
        {
            rb2d.velocity = Vector2.zero;
            stuncount += Time.deltaTime;
        }

        if (stuncount >= 0.5f)
        {
            rb2d.velocity = direction * speed;
            isstuned = false;
            stuncount = 0;
        }
    }


    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))//触れている相手が"Player"タグのとき
        {
            // Needs both the Player tag and the object name Player. This path gives no score.
            if (collision.gameObject.name == "Player")
            {
                Destroy(this.gameObject);//自分(Enemy)を削除する
                Instantiate(explosionPrefab, transform.position, transform.rotation);

                if (itemFlag)//アイテムのフラグが入っているとき入いるとき
                {
                    Instantiate(powerUpPrefab, transform.position, transform.rotation);
                }
            }
        }

        if (collision.CompareTag("PlayerBullet"))//弾に当たったら
        {
            Player.GetComponent<PlayerControl>().DrillCount += 1;
            Score.GetComponent<ScoreControl>().score += 100;
            hp -= 1;
            FlashCount = 0.1f;
            this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.000f, 0.000f);
            Instantiate(Hitsound, transform.position, transform.rotation);
            // Bonus on the hit that leaves 1 hp. With hp 3, the three hits give 1, then 1 + 5,
            // then 1 drill charge, and the third hit kills.
            if (hp == 1)
            {
                Player.GetComponent<PlayerControl>().DrillCount += 5;
            }

            // Kill reward: 300, plus 200 more when the enemy carries an item.
            // Only the hit that takes hp to exactly 0 kills, so a second hit in the same frame,
            // before the deferred Destroy, gives no second kill.
            if (hp == 0)//攻撃一回でHPが0になったら
            {
                if (itemFlag)
                {
                    Score.GetComponent<ScoreControl>().score += 200;
                }
                Score.GetComponent<ScoreControl>().score += 300;
                Destroy(this.gameObject);//自分(Enemy)を削除する
                Instantiate(explosionPrefab, transform.position, transform.rotation);

                if (itemFlag)//アイテムのフラグが入っているとき入いるとき
                {
                    Instantiate(powerUpPrefab, transform.position, transform.rotation);
                }
            }
        }

        // An Anchor hit removes the enemy at once, whatever its hp, leaving a SafeEnemy in its
        // place and giving no score.
        if (collision.CompareTag("Anchor"))//弾に当たったら
        {
            Destroy(this.gameObject);//自分(Enemy)を削除する
            Instantiate(Hitsound, transform.position, transform.rotation);
            Instantiate(SafeEnemy, transform.position, transform.rotation);

            if (itemFlag)//アイテムのフラグが入っているとき入いるとき
            {
                Instantiate(powerUpPrefab, transform.position, transform.rotation);
            }
        }

        if (collision.CompareTag("EMPRing"))
        {
            isstuned = true;
        }
    }

    /// <summary>
    /// Bomb damage ticks once per 0.2 seconds of overlap through Hitcount. Each tick gives 100
    /// score and, unlike a bullet hit, no drill charge.
    /// </summary>
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.CompareTag("Bomb"))//弾に当たったら
        {
            if (Hitcount <= 0)
            {
                Score.GetComponent<ScoreControl>().score += 100;
                hp -= 1;
                Hitcount = 0.2f;
                Instantiate(Hitsound, transform.position, transform.rotation);
                FlashCount = 0.1f;
                this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.000f, 0.000f);
                if (hp == 0)//攻撃一回でHPが0になったら
                {
                    if (itemFlag)
                    {
                        Score.GetComponent<ScoreControl>().score += 200;
                    }
                    Score.GetComponent<ScoreControl>().score += 300;
                    Destroy(this.gameObject);//自分(Enemy)を削除する
                    Instantiate(explosionPrefab, transform.position, transform.rotation);

                    if (itemFlag)//アイテムのフラグが入っているとき入いるとき
                    {
                        Instantiate(powerUpPrefab, transform.position, transform.rotation);//アイテムを出現させる
                    }
                }
            }
        }
    }//EnemyControlの最後
}
