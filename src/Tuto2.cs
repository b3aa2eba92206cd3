using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Second tutorial page; X moves to the next.
/// </summary>
public class Tuto2 : MonoBehaviour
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
            SceneManager.LoadScene("Tuto3");
        }
    }
}
