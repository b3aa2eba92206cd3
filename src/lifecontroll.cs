using UnityEngine;

public class lifecontroll : MonoBehaviour
{
    public int Hpcheck;
    public GameObject Player;
    public int PlayerLife;
    public SpriteRenderer Sr;
    // Start is called before the first frame update
    void Start()
    {
        // Looks up the object named "Player" once, so it must exist at start.
        Player = GameObject.Find("Player");
        Sr = GetComponent<SpriteRenderer>();//Find this object's (heart) sprite renderer
    }

    // Update is called once per frame
    void Update()
    {
        PlayerLife = Player.GetComponent<PlayerControl>().PlayerHP;
        // The heart shows only while PlayerLife >= Hpcheck; with Hpcheck 3, the heart hides at 2
        // HP.
        if (PlayerLife < Hpcheck)
        {
            Sr.enabled = false;
        }
        if(PlayerLife >= Hpcheck)
        {
            Sr.enabled = true;
        }
    }
}
