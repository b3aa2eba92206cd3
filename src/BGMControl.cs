using UnityEngine;

/// <summary>
/// Empty music component; it has no behaviour of its own.
/// </summary>
public class BGMControl : MonoBehaviour
{
    // Start is called before the first frame update

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
