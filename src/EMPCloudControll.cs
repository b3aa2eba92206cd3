/*
 * Moves a cloud down along its up axis and stops it for half a second whenever an EMPRing touches
 * it. A Bomb destroys it outright.
 */
using UnityEngine;

public class EMPCloudControll : MonoBehaviour
{
    private Rigidbody2D rb2d;
    public float speed;
    private bool isstuned;
    private float stuncount;

    // Start is called before the first frame update
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        rb2d.velocity = transform.up * -1 * speed;

    }

    // Update is called once per frame
    void Update()
    {
        if(isstuned == true)
        {
            rb2d.velocity = Vector2.zero;
            stuncount += Time.deltaTime;
        }

        // After 0.5 seconds, the downward velocity returns and the timer resets, so another ring
        // can stun it again.
        if (stuncount >= 0.5f)
        {
            rb2d.velocity = transform.up * -1 * speed;
            isstuned = false;
            stuncount = 0.0f;

        }
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Bomb"))
        {
            Debug.Log("Van");
            Destroy(gameObject);
        }

        if(collision.CompareTag("EMPRing"))
        {
            isstuned = true;
        }
        
    }
}
