using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows PlayerControl.DrillCount on a slider every frame.
/// </summary>
public class DrillGauge : MonoBehaviour
{

    public GameObject Player;

    private UnityEngine.UI.Slider slider;
    // Start is called before the first frame update
    void Start()
    {
        slider = GetComponent<UnityEngine.UI.Slider>();

        Player = GameObject.Find("Player");
    }

    // Update is called once per frame
    void Update()
    {
        slider.value = Player.GetComponent<PlayerControl>().DrillCount;
    }
}
