/*
 * Toggles rain with the space bar. Start turns wind off. Each press sets RainIntensity to 1 if it
 * was 0, and to 0 otherwise, and flips EnableWind. Both methods do nothing while RainScript is
 * unassigned.
 */
using UnityEngine;


namespace DigitalRuby.RainMaker
{
    public class DemoScriptStartRainOnSpaceBar : MonoBehaviour
    {
        public BaseRainScript RainScript;

        private void Start()
        {
            if (RainScript == null)
            {
                return;
            }

            RainScript.EnableWind = false;
        }

        private void Update()
        {
            if (RainScript == null)
            {
                return;
            }

            if (Input.GetKeyDown(KeyCode.Space))
            {
                RainScript.RainIntensity = (RainScript.RainIntensity == 0.0f ? 1.0f : 0.0f);
                RainScript.EnableWind = !RainScript.EnableWind;
            }
        }
    }
}
