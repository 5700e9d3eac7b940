/*
 * Lets a UI event play the serialized clip through AudioManager; the bool overload plays only when
 * passed true, for toggle-style events.
 */
using UnityEngine;

namespace DrareRia.Audio
{
    public class AudioPlay : MonoBehaviour
    {
        [SerializeField]
        public AudioClip clip;

        public void PlayOneShot()
        {
            AudioManager.Instance.PlayOneShot(clip);
        }

        public void PlayOneShot(bool v)
        {
            if (v)
            {
                AudioManager.Instance.PlayOneShot(clip);
            }
        }
    }
}
