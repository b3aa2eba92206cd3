using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Last tutorial page; X starts the first stage.
/// </summary>
public class Tuto3 : MonoBehaviour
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
            SceneManager.LoadScene("Stage_01");
        }
    }
}
