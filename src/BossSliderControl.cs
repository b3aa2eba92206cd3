using UnityEngine;

/// <summary>
/// Mirrors the boss hp on a slider and removes the bar once hp reaches zero.
/// </summary>
public class BossSliderControl : MonoBehaviour
{
    public GameObject Boss;
    private UnityEngine.UI.Slider slider;

    // Start is called before the first frame update
    void Start()
    {
        slider = GetComponent<UnityEngine.UI.Slider>();

        // Needs an object named "Bossroom" with a child "Boss"; Transform.Find can reach an
        // inactive boss child.
        Boss = GameObject.Find("Bossroom").transform.Find("Boss").gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        slider.value = Boss.GetComponent<EnemyBossControl>().hp;

        if(slider.value <= 0)
        {
            Destroy(gameObject);
        }
    }
}
