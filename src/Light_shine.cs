/*
 * Varies a Light's intensity each frame, either sweeping back and forth between intensityA and
 * intensityB or, with impulse set, jittering toward random values in that range.
 */
using UnityEngine;

public class Light_shine : MonoBehaviour {

    public float speed;
    public bool impulse;
    private float newIntensity;
    public float intensityA = 0.5f;
    public float intensityB = 5.0f;
    bool cycle = true;

    void Awake()
    {
        
        newIntensity = GetComponent<Light>().intensity;
    }

    void Update()
    {
        IntensityChanging();
    }

    void IntensityChanging()
    {
        if (!impulse)
        {
            if (!cycle)
            {
                newIntensity = intensityA;
            }
            if (cycle)
            {
                newIntensity = intensityB;
            }
            GetComponent<Light>().intensity = Mathf.Lerp(GetComponent<Light>().intensity, newIntensity, Random.Range(0f, speed) * Time.deltaTime);
            // Flips the target once intensity comes within 0.06 of either end, so with the
            // defaults it flips above 4.94 or below 0.56.
            if (GetComponent<Light>().intensity > intensityB - 0.06f || GetComponent<Light>().intensity < intensityA + 0.06f) cycle = !cycle;
        }
        else
        {
            // The integer Random.Range yields 5 to 9, so each frame moves 8 to 14.4 percent of the
            // way to the random value, regardless of frame time.
            GetComponent<Light>().intensity = Mathf.Lerp(GetComponent<Light>().intensity, Random.Range(intensityA, intensityB), Random.Range(5, 10) * 0.016f);
        }
    }
}
