using UnityEngine;

/// <summary>
/// Explosion effect that removes itself after 0.4 seconds.
/// </summary>
public class ExplosionControl : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        Destroy(this.gameObject, 0.4f);
    }
}
