using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Clear screen: the X key returns to the Title scene.
/// </summary>
public class Clear : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.X))
        {
            SceneManager.LoadScene("Title");
        }
    }
}
