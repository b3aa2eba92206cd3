using UnityEngine;

/// <summary>
/// Removes its object 1 second after it becomes active.
/// </summary>
public class DestroyThis : MonoBehaviour
{
    private float DesCounter;

    // Update is called once per frame
    void Update()
    {

        DesCounter += Time.deltaTime;
        if(DesCounter >= 1.0f)
        {
            Destroy(gameObject);
        }
    }
}
