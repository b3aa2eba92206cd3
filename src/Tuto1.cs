using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// First tutorial page; X moves to the next.
/// </summary>
public class Tuto1 : MonoBehaviour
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
            SceneManager.LoadScene("Tuto2");
        }
    }
}
