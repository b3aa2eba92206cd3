/*
 * Moves an enemy bullet downward along its up axis and freezes it for half a second when an
 * EMPRing touches it. It is destroyed on contact with a Bomb or the Player.
 */
using UnityEngine;

public class EnemyBulletControl : MonoBehaviour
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

    private void Update()
    {
        if (isstuned == true)
        {
            rb2d.velocity = Vector2.zero;
            stuncount += Time.deltaTime;
        }

        // After 0.5 seconds of stun, the original downward velocity returns and the timer resets,
        // so a later ring can stun it again.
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

        if (collision.CompareTag("EMPRing"))
        {
            isstuned = true;
        }

        if (collision.CompareTag("Player"))
        {
            Destroy(gameObject);
        }
    }
}
