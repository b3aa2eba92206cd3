/*
 * Drives an enemy that enters from above like the basic enemy but shoots from a point cloudrange
 * below itself. It starts hidden, with its collider off, moving down at outspeed. The first time
 * its y drops below cameraSize, it appears, turns its collider on, switches to speed and fires one
 * shot every shotDelayMax seconds. Player bullets and bomb overlaps cost hp and add score, and at
 * hp 0 it explodes and may drop a power-up. An Anchor hit swaps it for SafeEnemy, an EMPRing hit
 * halts it for 0.5 seconds, and touching the player destroys it.
 */
using UnityEngine;

public class OctoEnemyControl : MonoBehaviour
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

    public bool itemFlag; //あるとき／なしのとき
    private SpriteRenderer sp;//スプライト格納用
    private Collider2D col2d;//コライダー情報格納用

    public int cameraSize;//カメラサイズ

    public bool canShot;//敵が撃っていいかのフラグ
    private float Hitcount; //飛び道具用癖付け
    public GameObject Hitsound;//被弾時サウンド

    /// <summary>
    /// Vertical offset of the shot point below the enemy: with the enemy at y 2 and cloudrange 1.5,
    /// shots spawn at y 0.5.
    /// </summary>
    public float cloudrange;//テックダウン時軌道調整
    private Vector3 Enemylocation;
    private Vector3 Cloudlocation;//座標用変数


    // ///点滅時間をカウントする変数 ////
    private float FlashCount;//点滅カウント
    /////////////////////////////////

    public GameObject SafeEnemy;//固定する敵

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
        Player = GameObject.Find("Player");
        rb2d = GetComponent<Rigidbody2D>();//Rigidbody2D取得
        sp = GetComponent<SpriteRenderer>();//Spriteを取れるように
        col2d = GetComponent<Collider2D>();//Colliderを取れるように
        // Collider and sprite stay off until entry, so the enemy can't be hit or seen while it
        // moves in.
        col2d.enabled = false;//Colliderなし
        sp.enabled = false;//初期の敵のspriteの表示オフ
        canShot = false;//初期では撃てないように
        incheck = true;
        direction = transform.up * -1;//初期の敵の方向
        rb2d.velocity = direction * outspeed;

        Score = GameObject.Find("Score");
    }

    // Update is called once per frame
    void Update()
    {
        // The shot point is recomputed every frame from the current position, so it moves with the
        // enemy.
        Enemylocation = this.gameObject.transform.position;
        Cloudlocation = Enemylocation;
        Cloudlocation.y = Enemylocation.y - cloudrange;

        // Entry step: once y is below cameraSize, turn on the collider, sprite and shooting, and
        // change from outspeed to speed.
        if (this.transform.position.y < cameraSize && incheck)//条件を満たしたらフレーム内に入ったとき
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
            if (shotDelay > shotDelayMax)
            {
                // Each shot spawns at Cloudlocation, below the enemy, not at the enemy's own
                // position.
                Instantiate(enemyBulletPrefab, Cloudlocation, transform.rotation);//発射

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

        // While stunned, velocity is zeroed every frame. After 0.5 seconds it is restored to
        // direction * speed, and another EMPRing hit during a stun does not restart the count.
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
            Score.GetComponent<ScoreControl>().score += 100;
            Player.GetComponent<PlayerControl>().DrillCount += 1;
            hp -= 1;
            FlashCount = 0.1f;
            this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.000f, 0.000f);
            Instantiate(Hitsound, transform.position, transform.rotation);
            // Bonus on the hit that leaves 1 hp. With hp 3, the three hits give 1, then 1 + 5,
            // then 1 drill charge.
            if(hp == 1)
            {
                Player.GetComponent<PlayerControl>().DrillCount += 5;
            }

            // Only the hit that takes hp to exactly 0 kills, so a second hit in the same frame,
            // before the deferred Destroy, gives no second kill.
            if (hp == 0)//攻撃一回でHPが0になったら
            {
                Score.GetComponent<ScoreControl>().score += 300;
                if (itemFlag)
                {
                    Score.GetComponent<ScoreControl>().score += 200;
                }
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

    private void OnTriggerStay2D(Collider2D collision)
    {
        // Bomb damage ticks once per 0.2 seconds of overlap through Hitcount. Each tick gives 100
        // score and no drill charge.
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
                // A bomb kill pays the same as a bullet kill: 300, plus 200 with itemFlag.
                if (hp == 0)//攻撃一回でHPが0になったら
                {
                    Score.GetComponent<ScoreControl>().score += 300;
                    if (itemFlag)
                    {
                        Score.GetComponent<ScoreControl>().score += 200;
                    }
                    Destroy(this.gameObject);//自分(Enemy)を削除する
                    Instantiate(explosionPrefab, transform.position, transform.rotation);

                    if (itemFlag)//アイテムのフラグが入っているとき入いるとき
                    {
                        Instantiate(powerUpPrefab, transform.position, transform.rotation);
                    }
                }
            }
        }
    }//OctoEnemyControlの最後
}
