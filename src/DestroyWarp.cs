using UnityEngine;

/// <summary>
/// Tints its sprite cyan and removes the object after 0.8 seconds.
/// </summary>
public class DestroyWarp : MonoBehaviour
{
    private float destroycount;
    // Start is called before the first frame update
    void Start()
    {
        this.gameObject.GetComponent<SpriteRenderer>().color = new Color(0, 1, 1);
    }

    // Update is called once per frame
    void Update()
    {
        destroycount += Time.deltaTime;
        if(destroycount >= 0.8f)
        {
            Destroy(gameObject);
        }
    }
}
