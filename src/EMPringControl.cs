/*
 * Grows an object by 0.4 in x and y each frame from zero scale, then destroys it after two
 * seconds.
 */
using UnityEngine;

public class EMPringControl : MonoBehaviour
{
    private Vector3 thisscale;

    private float destroycount;
    // Update is called once per frame
    void Update()
    {
        destroycount += Time.deltaTime;
        thisscale.x += 0.4f;
        thisscale.y += 0.4f;
        transform.localScale = thisscale;

        if(destroycount >= 2.0f)
        {
            Destroy(gameObject);
        }

    }
}
