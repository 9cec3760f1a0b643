/*
 * Adds an AudioSource to the given script's GameObject and loops one clip on it with fades. Play
 * starts the source at zero volume when it is silent and sets a target volume. Stop only lowers
 * the target to zero. Update must be called each frame by the owner: it eases the volume toward
 * the target and stops the source once the volume reaches zero.
 */
using UnityEngine;

namespace DigitalRuby.RainMaker
{
    public class LoopingAudioSource
    {
        public AudioSource AudioSource { get; private set; }
        public float TargetVolume { get; private set; }

        public LoopingAudioSource(MonoBehaviour script, AudioClip clip)
        {
            AudioSource = script.gameObject.AddComponent<AudioSource>();
            AudioSource.loop = true;
            AudioSource.clip = clip;
            AudioSource.playOnAwake = false;
            AudioSource.volume = 0.0f;
            AudioSource.Stop();
            TargetVolume = 1.0f;
        }

        public void Play(float targetVolume)
        {
            if (!AudioSource.isPlaying)
            {
                AudioSource.volume = 0.0f;
                AudioSource.Play();
            }
            TargetVolume = targetVolume;
        }

        public void Stop()
        {
            TargetVolume = 0.0f;
        }

        public void Update()
        {
            if (AudioSource.isPlaying)
            {
                // The volume covers a deltaTime share of the remaining gap each frame. At 60 fps
                // it goes from 0 toward 1 by about 0.017 in the first frame.
                float newVolume = Mathf.Lerp(AudioSource.volume, TargetVolume, Time.deltaTime);
                AudioSource.volume = newVolume;
                if (newVolume == 0.0f)
                {
                    AudioSource.Stop();
                }
            }
        }
    }
}
