/*
 * Follows the player every frame for the length of its DestroyCount lifetime. When X is pressed,
 * it fires a Sword1 and a Sword2 object side by side, 0.5 units left and right of the player.
 * Shots are at least one second apart, and since shotcount starts at 0, the first shot also waits
 * a second.
 */
using UnityEngine;

public class SwordCannonControl : MonoBehaviour
{
    Vector3 PlayerLocation;
    float shotcount;
    Vector3 Sword1Location;
    Vector3 Sword2Location;
    public float DestroyCount;

    public GameObject Sword1;
    public GameObject Sword2;
    private GameObject Player;
    
    
    // Start is called before the first frame update
    void Start()
    {
        Player = GameObject.Find("Player");
    }

    // Update is called once per frame
    void Update()
    {
        PlayerLocation = Player.transform.position;

        gameObject.transform.position = PlayerLocation;
        shotcount += Time.deltaTime;

        Sword1Location = gameObject.transform.position;
        Sword2Location = gameObject.transform.position;
        Sword1Location.x = Sword1Location.x - 0.5f;
        Sword2Location.x = Sword2Location.x + 0.5f;

        DestroyCount -= Time.deltaTime;
        if (DestroyCount <= 0) { Destroy(this.gameObject); }



        if ((Input.GetKeyDown(KeyCode.X)) & (shotcount >= 1))
        {
            shotcount = 0;
            Instantiate(Sword1, Sword1Location, transform.rotation);
           Instantiate(Sword2, Sword2Location, transform.rotation);
        }
    }
}
