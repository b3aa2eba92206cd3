/*
 * Chases the object named Player by moving at speed toward it on each axis, and stops while
 * touching it. The first touch starts a one-second timer and spawns the SE object; later touches
 * only stop it again. It destroys itself once it is stopped and that timer has run out.
 */
using UnityEngine;

public class SafeEnemyControl : MonoBehaviour
{

    Rigidbody2D rb2d;
    Vector2 direction;
    public float speed;

    Vector3 ThisLocation;
    Vector3 PlayerLocation;

    float inputX;
    float inputY;

    float Destroycount;

    bool StopFlag;

    bool Already;

    public GameObject Player;

    public GameObject SE;
    // Start is called before the first frame update
    void Start()
    {
        Already = false;
        StopFlag = false;
        rb2d = GetComponent<Rigidbody2D>();
        Player = GameObject.Find("Player");

        
    }

    // Update is called once per frame
    void Update()
    {
        

        Destroycount -= Time.deltaTime;
        PlayerLocation = Player.transform.position;
        ThisLocation = gameObject.transform.position;
        // When a coordinate matches the player's exactly, neither test fires and the previous sign
        // is kept. Normalizing keeps diagonal chases at the same speed as straight ones: (1,1)
        // becomes about (0.71,0.71).
        if (PlayerLocation.y < ThisLocation.y) { inputY = -1.0f; }
        if(PlayerLocation.y > ThisLocation.y) { inputY = 1.0f; }

        if (PlayerLocation.x < ThisLocation.x) { inputX = -1.0f; }
        if (PlayerLocation.x > ThisLocation.x) { inputX = 1.0f; }

         direction = new Vector2(inputX, inputY).normalized;

        if (StopFlag == false) { rb2d.velocity = direction * speed; }
        else { rb2d.velocity = Vector2.zero; }

        if (Destroycount <= 0 && StopFlag)
        {
            Destroy(this.gameObject);
        }

        

           
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            if (Already == false)
            {
                Destroycount = 1f;
                StopFlag = true;
                Already = true;
                Instantiate(SE, transform.position, transform.rotation);
          
            }

            else if (Already == true)
            {
                StopFlag = true;
            }
        }
        
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            // Leaving lets the chase resume, but the timer keeps running, so a re-entry after it
            // has reached 0 removes the object on the next frame.
            StopFlag = false;
        }
    }
}
