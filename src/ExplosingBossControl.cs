using UnityEngine;

/// <summary>
/// Boss death sequence: random explosions for 4 seconds, then the clear music and the player's
/// clear flag.
/// </summary>
public class ExplosingBossControl : MonoBehaviour
{
    public GameObject Explosionprefab;//爆発カウントprefab

    float expx;
    float expy;//爆発位置をずらすxとy変数
    private Vector3 Explosionlocation;
    private float Explosioncount;//座標用カウント

    float destroycount;

    public GameObject player;
    private bool clearcheck;

    public GameObject ClearBGM;
    // Start is called before the first frame update
    void Start()
    {
        this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.000f, 0.000f);
        player = GameObject.Find("Player");
        clearcheck = true;
    }

    // Update is called once per frame
    void Update()
    {
        destroycount += Time.deltaTime;
        Explosionlocation = transform.position;
        expx = Random.Range(-1.5f, 1.5f);
        // The offset range is biased downward, from 2.5 below to 2.0 above.
        expy = Random.Range(-2.5f, 2.0f);
        Explosionlocation.x += expx;
        Explosionlocation.y += expy;//座標ランダム
        Explosioncount += Time.deltaTime;//カウント
        // An explosion every 0.5 seconds gives about eight in 4 seconds.
        if (Explosioncount >= 0.5f)
        {
            Instantiate(Explosionprefab, Explosionlocation, transform.rotation);
            Explosioncount = 0;
        }//カウントが最大値を超えたら生成して初期化
        // clearcheck guards the clear step, so the music and the flag are set only once.
        if (destroycount >= 4f &&clearcheck)
        {
            Instantiate(ClearBGM, transform.position, transform.rotation);
            clearcheck = false;
            player.GetComponent<PlayerControl>().clear = true;
            Destroy(this.gameObject);
        }
    }
}
