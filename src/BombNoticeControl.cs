using UnityEngine;

/// <summary>
/// Tints the bomb indicator red while the player cannot fire a bomb and white when it can.
/// </summary>
public class BombNoticeControl : MonoBehaviour
{
    private GameObject Player;
    private bool Canshotbomb;
    // Start is called before the first frame update
    void Start()
    {
        Player = GameObject.Find("Player");
    }

    // Update is called once per frame
    void Update()
    {
        // Read every frame so the tint follows PlayerControl.Canshotbomb without events.
        Canshotbomb = Player.GetComponent<PlayerControl>().Canshotbomb;

        if(Canshotbomb == false)
        {
            this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 0, 0);
        }

        else
        {
            this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1);
        }
    }
}
