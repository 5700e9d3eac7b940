/*
 * Fades the attached AudioSource's volume linearly from InitialVolume to TargetVolume over
 * Duration seconds, starting playback if it has stopped, then stops the source and disables
 * itself; enabling it again restarts the fade.
 */
using UnityEngine;

namespace DrareRia.Audio
{
    [RequireComponent(typeof(AudioSource))]
    public class AudioFader : MonoBehaviour
    {
        public AudioSource AudioSource;
        public float InitialVolume;
        public float TargetVolume;
        public float Duration;

        private float elapsedTime_;

        private void Awake()
        {
            AudioSource = GetComponent<AudioSource>();
        }

        public void OnEnable()
        {
            elapsedTime_ = 0;
        }

        private void Update()
        {
            if (!AudioSource.isPlaying)
            {
                AudioSource.Play();
            }

            elapsedTime_ += Time.deltaTime;
            // Mathf.Lerp clamps t to 0..1; with Duration 2, after 0.5 s the volume is 25% of the
            // way to the target.
            AudioSource.volume = Mathf.Lerp(InitialVolume, TargetVolume, elapsedTime_ / Duration);

            if (elapsedTime_ > Duration)
            {
                AudioSource.Stop();
                enabled = false;
            }
        }        
    }
}
