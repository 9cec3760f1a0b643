using UnityEngine;

namespace DigitalRuby.RainMaker
{
    /// <summary>
    /// Loops the rain sound at RainIntensity and the wind sound while EnableWind, fading each in and
    /// out through a LoopingAudioSource.
    /// </summary>
    public class BaseRainScript : MonoBehaviour
    {
        // 0 (no rain) to 1 (full rain).
        public float RainIntensity;
        public bool EnableWind = true;

        public AudioClip RainSoundLoop;
        public AudioClip WindSoundLoop;

        LoopingAudioSource rainLoop;
        LoopingAudioSource windLoop;

        void Start()
        {
            rainLoop = new LoopingAudioSource(this, RainSoundLoop);
            windLoop = new LoopingAudioSource(this, WindSoundLoop);
        }

        void Update()
        {
            if (RainIntensity > 0.0f)
            {
                rainLoop.Play(RainIntensity);
            }
            else
            {
                rainLoop.Stop();
            }

            if (EnableWind)
            {
                windLoop.Play(1.0f);
            }
            else
            {
                windLoop.Stop();
            }

            rainLoop.Update();
            windLoop.Update();
        }
    }
}
