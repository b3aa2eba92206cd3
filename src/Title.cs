using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// X starts the tutorial.
/// </summary>
public class Title : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.X))
        {
            SceneManager.LoadScene("Tuto1");
        }
    }
}
