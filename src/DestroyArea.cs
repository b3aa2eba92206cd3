/*
 * Destroys any non-Player object whose collider leaves this trigger area.
 */
using UnityEngine;

public class DestroyArea : MonoBehaviour
{
    private void OnTriggerExit2D(Collider2D collision)
    {
        if(!collision.CompareTag("Player"))
            Destroy(collision.gameObject);

    }
 }
