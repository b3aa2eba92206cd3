/*
 * Pulses its material's alpha from 0 up to 1 and back down at one unit per second. After 4 seconds
 * it removes itself and activates the Boss and BossHPSlider objects it looked up in Start.
 */
using UnityEngine;

public class WarningFlash : MonoBehaviour
{
    private Color Color;
    private bool alphaupcheck;
    private float alphanum;

    float destroycount;

    public GameObject Boss;
    public GameObject BossHPSlider;
    bool bosscheck;

    Vector3 SliderLocation;

    bool slidercheck;
    // Start is called before the first frame update
    void Start()
    {
        Color = GetComponent<Renderer>().material.color;

        Color.a = 0;

        alphaupcheck = true;

        // Transform.Find is used for the children because, unlike GameObject.Find, it also returns
        // inactive children, so the lookups work before they are activated below.
        Boss = GameObject.Find("Bossroom").transform.Find("Boss").gameObject;

        BossHPSlider = GameObject.Find("Canvas").transform.Find("BossHPSlider").gameObject;
        bosscheck = true;

         SliderLocation = new Vector3(0.0f, 354.2f, 0.0f);

        slidercheck = true;
    }

    // Update is called once per frame
    void Update()
    {
        destroycount += Time.deltaTime;

        if (alphaupcheck)
        {
            alphanum += Time.deltaTime;

            Color.a = alphanum;

            gameObject.GetComponent<Renderer>().material.color = Color;
        }

        if (alphanum >= 1)
        {
            alphaupcheck = false;
        }

        if (alphaupcheck == false)
        {
            alphanum -= Time.deltaTime;

            Color.a = alphanum;

            gameObject.GetComponent<Renderer>().material.color = Color;
        }

        if (alphanum <= 0)
        {
            alphaupcheck = true;
        }

        // bosscheck makes the activation run once, since Destroy only takes effect at the end of
        // the frame.
        if ((destroycount >= 4) && bosscheck)
        {
            Destroy(this.gameObject);
            Boss.SetActive(true);
            BossHPSlider.SetActive(true);

            bosscheck = false;
        }
    }
}
