using UnityEngine;

/// <summary>
/// Scene timer that mutes the stage music and shows the warning at 90 seconds, then spawns boss
/// music at 94.
/// </summary>
public class BossApearControl : MonoBehaviour
{

    private float bosstime;
    public GameObject Bosswarning;
    private bool warningcheck;
    private bool bgmcheck;
    public GameObject BossBGM;
    // Start is called before the first frame update
    void Start()
    {
        bosstime = 0.0f;
        warningcheck = true;
        bgmcheck = true;
    }

    // Update is called once per frame
    void Update()
    {
        bosstime += Time.deltaTime;

        // The two check flags make each step fire once; without them a prefab would spawn every
        // frame after the threshold.
        if(bosstime >= 90.0f && warningcheck == true)
        {
            //‚±‚±‚É‚¨—ˆêŽ~‚ß
            GetComponent<AudioSource>().mute = true;
            // Warning spawns at the world origin, not at this object.
            Instantiate(Bosswarning, Vector3.zero, transform.rotation);
            warningcheck = false;
        }

        if (bosstime >= 94.0f && bgmcheck == true)
        {
            //ƒ{[ƒXBGM
            Instantiate(BossBGM, transform.position, transform.rotation);
            bgmcheck = false;
        }

    }
}
