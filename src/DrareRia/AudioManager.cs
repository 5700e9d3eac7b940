/*
 * Plays named clips from an inspector-assigned list on two audio sources. MusicSource holds one
 * replaceable clip for background music, while AudioSource fires one-shot effects that can
 * overlap.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DrareRia
{
    [RequireComponent(typeof(AudioListener))]
    public class AudioManager : SingletonBehaviour<AudioManager>
    {
        public List<AudioClip> AudioClipList = new List<AudioClip>(); // 音频列表
        public AudioSource MusicSource; // 背景音频源
        public AudioSource AudioSource; // 音频源

        /// <summary>
        /// Linear search by clip name. With duplicate names the first one in the list wins, and a
        /// missing name logs an error and yields null.
        /// </summary>
        AudioClip GetAudioClip(string name)
        {
            foreach (var item in AudioClipList)
            {
                if (item.name == name)
                {
                    return item;
                }
            }
            Log.Error("Get audio clip " + name + " failed");
            return null;
        }

        public void PlayMusic()
        {
            MusicSource.Play();
        }

        /// <summary>
        /// An unknown name leaves the current music clip and its playback unchanged.
        /// </summary>
        public void PlayMusic(string name)
        {
            var clip = GetAudioClip(name);
            if (clip != null)
            {
                MusicSource.clip = clip;
                PlayMusic();
            }
        }

        public void StopMusic()
        {
            MusicSource.Stop();
        }

        public void PlayAudio(string name)
        {
            var clip = GetAudioClip(name);
            if (clip != null)
            {
                AudioSource.PlayOneShot(clip);
            }
        }

        public void PlayAudio(AudioClip clip)
        {
            AudioSource.PlayOneShot(clip);
        }
    }
}
