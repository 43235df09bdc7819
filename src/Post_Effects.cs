/*
 * Fire1 toggles six image effects on the main camera together: the first press disables them all,
 * the next re-enables them, and so on.
 */
using UnityEngine;

public class Post_Effects : MonoBehaviour {

    /// <summary>
    /// True while the effects are switched off.
    /// </summary>
    private bool off = false;

    void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            // Only one of the two branches runs per press, because off is not changed until both
            // checks are done; every lookup needs all six components present on the main camera.
            if(off == false)

            {
                Camera.main.gameObject.GetComponent<UnityStandardAssets.ImageEffects.Antialiasing>().enabled = false;
                Camera.main.gameObject.GetComponent<UnityStandardAssets.ImageEffects.ScreenSpaceAmbientOcclusion>().enabled = false;
                Camera.main.gameObject.GetComponent<UnityStandardAssets.ImageEffects.ColorCorrectionCurves>().enabled = false;
                Camera.main.gameObject.GetComponent<UnityStandardAssets.ImageEffects.Bloom>().enabled = false;
                Camera.main.gameObject.GetComponent<UnityStandardAssets.ImageEffects.Tonemapping>().enabled = false;
                Camera.main.gameObject.GetComponent<UnityStandardAssets.ImageEffects.CameraMotionBlur>().enabled = false;
            }

            if (off == true)

            {
                Camera.main.gameObject.GetComponent<UnityStandardAssets.ImageEffects.Antialiasing>().enabled = true;
                Camera.main.gameObject.GetComponent<UnityStandardAssets.ImageEffects.ScreenSpaceAmbientOcclusion>().enabled = true;
                Camera.main.gameObject.GetComponent<UnityStandardAssets.ImageEffects.ColorCorrectionCurves>().enabled = true;
                Camera.main.gameObject.GetComponent<UnityStandardAssets.ImageEffects.Bloom>().enabled = true;
                Camera.main.gameObject.GetComponent<UnityStandardAssets.ImageEffects.Tonemapping>().enabled = true;
                Camera.main.gameObject.GetComponent<UnityStandardAssets.ImageEffects.CameraMotionBlur>().enabled = true;
            }

            // Flipping after both checks records the new state for the next press.
            off = !off;
        }
    }
}
