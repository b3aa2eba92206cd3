/*
 * Launches once along the object's up direction at speed and removes itself when it touches
 * anything tagged Enemy or Boss; other tags pass through.
 */
using UnityEngine;

public class PlayerBulletControl : MonoBehaviour
{
    Rigidbody2D rb2d;

    public float speed;


    // Start is called before the first frame update
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        rb2d.velocity = transform.up * speed;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Enemy"))
        {
            Destroy(this.gameObject);
        }

        if (collision.CompareTag("Boss"))
        {
            Destroy(this.gameObject);
        }
    }
}
