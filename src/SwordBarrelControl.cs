using UnityEngine;

/// <summary>
/// Thrown sword that flies along its facing direction.
/// </summary>
public class SwordBarrelControl : MonoBehaviour
{

    Rigidbody2D rb2d;

    public float speed;

    // Start is called before the first frame update
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        rb2d.velocity = transform.up * speed;
    }
}
