using UnityEngine;

public class MapScroll : MonoBehaviour
{
    public float scrollSpeed;

    // Update is called once per frame
    void Update()
    {
        // スクロールする処理
        transform.Translate(0, -scrollSpeed * Time.deltaTime, 0);

        // マップが下に行き過ぎたら再生成する処理
        if (transform.position.y < -10)
        {
            // Moves the map back to the top once it passes y -10, giving a 20 unit loop.
            transform.position = new Vector3(0, 10, 0);
        }
        
    }
}
