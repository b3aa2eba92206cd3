using UnityEngine;

/// <summary>
/// Shield that spins on the player and removes itself when DestroyCount runs out.
/// </summary>
public class ShuriShiledControl : MonoBehaviour
{
    public GameObject Player;
    Vector3 PlayerLocation;


    public float DestroyCount;

    // Start is called before the first frame update
    void Start()
    {
        Player = GameObject.Find("Player");
    }

    // Update is called once per frame
    void Update()
    {
        // Rotation is 0.5 degrees per frame, so it depends on frame rate.
        transform.Rotate(new Vector3(0f, 0f, 0.5f));
        DestroyCount -= Time.deltaTime;
        if (DestroyCount <= 0) { Destroy(this.gameObject); }
        PlayerLocation = Player.transform.position;
        gameObject.transform.position = PlayerLocation;
    }
}
