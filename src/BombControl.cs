/*
 * Keeps a beam object pinned above the Player and animates its width through timed phases until it
 * destroys itself. Start finds the Player by name. Each Update first snaps the position to the
 * Player's. It then widens the x scale quickly to about 6, widens it slowly for two seconds,
 * shrinks it to zero over the next two, and destroys it after four.
 */
using UnityEngine;

public class BombControl : MonoBehaviour
{
    /// <summary>
    /// Current x scale; it starts at 0 and grows by 0.2 per frame, so it passes 6 after about 30
    /// frames.
    /// </summary>
    private float XSize;
    private Vector3 LaserSize;
    private Vector3 LaserLocation;
    private Vector3 PlayerLocation;
    private float bombcount;
    /// <summary>
    /// True during the fast growth phase; it is cleared once XSize reaches 6, after which bombcount
    /// starts timing.
    /// </summary>
    private bool Sizecheck;
    public GameObject Hitsound;
    public GameObject Player;  
    // Start is called before the first frame update
    void Start()
    {
        LaserSize = Vector3.zero;
        LaserLocation = Vector3.zero;

        Sizecheck = true;

        Player = GameObject.Find("Player");
    }

    // Update is called once per frame
    void Update()
    {
        PlayerLocation = Player.transform.position;

        LaserLocation.x = PlayerLocation.x + 0.04f;
        LaserLocation.y = PlayerLocation.y + 5.47f;
        LaserLocation.z = PlayerLocation.z;

        transform.localPosition = LaserLocation;
       

        if (XSize <= 6.0f && Sizecheck == true)
        {
            XSize = XSize + 0.2f;
            gameObject.transform.localScale = new Vector3(XSize, 5.0f, 1.0f);
        }

        if(XSize >= 6.0f)
        {
            Sizecheck = false;
            
        }

        if(Sizecheck == false)
        {
            bombcount += Time.deltaTime;
            // For the first two seconds of timing, the width creeps up by only 0.002 per frame.
            if( bombcount <= 2.0f)
            {
                XSize = XSize + 0.002f;
                gameObject.transform.localScale = new Vector3(XSize, 5.0f, 1.0f);
            }

            else if(bombcount >= 2.0f && bombcount <= 4.0f)
            {
                if(XSize >= 0.0f)
                {
                    XSize = XSize - 0.2f;
                    gameObject.transform.localScale = new Vector3(XSize, 5.0f, 1.0f);
                }
                
                if(XSize <= 0.0f)
                {
                    XSize = 0.0f;
                    gameObject.transform.localScale = new Vector3(XSize, 5.0f, 1.0f);
                }
            }

            else if(bombcount >= 4.0f)
            {
                Debug.Log("Deleted");
                XSize = 0.0f;
                gameObject.transform.localScale = new Vector3(XSize, 5.0f, 1.0f);
                Destroy(gameObject);
                Sizecheck = true;
                bombcount = 0.0f;
            }
        }
    }
}
