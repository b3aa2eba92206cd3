/*
 * Drifts down at Speed units per second along its own y axis and vanishes on touching anything
 * tagged Player.
 */
using UnityEngine;

public class PowerUp : MonoBehaviour
{
    public float Speed;

    // Update is called once per frame
    void Update()
    {
        transform.Translate(0, -Speed * Time.deltaTime, 0);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            Destroy(this.gameObject);
        }
    }
}
