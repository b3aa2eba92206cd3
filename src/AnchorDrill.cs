/*
 * Launches a projectile along its own up axis at a fixed speed once, then removes it when it
 * touches an Enemy- or Boss-tagged trigger.
 */
using UnityEngine;

public class AnchorDrill : MonoBehaviour
{
    private Rigidbody2D rb2d;
    public float speed;    

    // Start is called before the first frame update    
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        rb2d.velocity = transform.up * speed;    
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("Enemy") || collision.CompareTag("Boss"))
        {

            Destroy(this.gameObject);
        }
    }
}
