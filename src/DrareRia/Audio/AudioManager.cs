/*
 * Singleton holding a music and a sound AudioSource. Start restores the music and sound toggles
 * from a Lua table saved as appData.bin. Music is loaded by Addressables address, and its handle
 * is kept until a newer clip replaces it. One-shots are played from a given clip or loaded by
 * address and released once played.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using XLua;

namespace DrareRia.Audio
{
    [RequireComponent(typeof(AudioSource))]
    public class AudioManager : SingletonBehaviour<AudioManager>
    {
        [SerializeField]
        AudioSource musicAudioSource;

        [SerializeField]
        AudioSource soundAudioSource;

        private bool isMusicOn = true;
        public bool IsMusicOn { get => isMusicOn; 
            set {
                isMusicOn = value;
                // Muting works by disabling the source component; the clip stays assigned.
                this.musicAudioSource.enabled = this.isMusicOn;
            } 
        }

        private bool isSoundOn = true;
        public bool IsSoundOn { 
            get => isSoundOn; 
            set {
                // Only stored; the one-shot methods check it before playing, and sounds already
                // playing keep going.
                isSoundOn = value;
            } 
        }

        public void Start()
        {
            string appDataFile = Path.Combine(Application.persistentDataPath, "LocalData", "appData.bin");
            // Without a saved file both toggles default to on.
            if (!File.Exists(appDataFile))
            {
                IsMusicOn = true;
                IsSoundOn = true;
                return;
            }

            try
            {
                byte[] txt = File.ReadAllBytes(appDataFile);
                // The file is Lua source whose first return value must be a table; a missing or
                // non-table result throws, is logged below, and leaves the toggles at their
                // current values.
                object[] ret = SingletonBehaviour<LuaManager>.Instance.LuaEnv.DoString(txt);
                LuaTable result = ret[0] as LuaTable;

                if (result.ContainsKey("music"))
                {
                    IsMusicOn = result.GetInPath<bool>("music");
                }
                else
                {
                    IsMusicOn = true;
                }

                if (result.ContainsKey("sound"))
                {
                    IsSoundOn = result.GetInPath<bool>("sound");
                }
                else
                {
                    IsSoundOn = true;
                }

                result.Dispose();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }

        }

        /// <summary>
        /// Default until the first music load succeeds, hence the IsValid check before releasing
        /// it.
        /// </summary>
        private AsyncOperationHandle<AudioClip> musicHandle;

        public void PlayMusic(string music)
        {
            // Loads are not cancelled; if two overlap, whichever completes last is the one left
            // playing.
            AsyncOperationHandle<AudioClip> handle = Addressables.LoadAssetAsync<AudioClip>($"UISound/{music}.mp3");
            handle.Completed += OnLoadMusicCompleted;
        }

        private void OnLoadMusicCompleted(AsyncOperationHandle<AudioClip> handle)
        {
            Debug.Log($"load {handle.Status}");
            if (handle.Status != AsyncOperationStatus.Succeeded)
            {
                Addressables.Release(handle);
                return;
            }

            AudioClip audioClip = handle.Result;
            musicAudioSource.clip = audioClip;
            musicAudioSource.Play();
            // The old handle is released only after the new clip is assigned, so the previous
            // asset is not unloaded while still set on the source.
            if (musicHandle.IsValid())
            {
                Addressables.Release(musicHandle);
            }
            musicHandle = handle;
        }

        public void StopMusic()
        {
            // Only clears the clip; musicHandle stays held until a later PlayMusic load replaces
            // it.
            this.musicAudioSource.clip = null;
        }

        public void PlayOneShot(AudioClip clip)
        {
            if(clip == null || !this.isSoundOn)
            {
                return;
            }

            this.soundAudioSource.PlayOneShot(clip);
        }

        public void PlayOneShotName(string clipName)
        {
            if (string.IsNullOrEmpty(clipName) || !this.isSoundOn)
            {
                return;
            }

            AsyncOperationHandle<AudioClip> handle = Addressables.LoadAssetAsync<AudioClip>(clipName);
            handle.Completed += OnLoadCompleted;
        }

        private void OnLoadCompleted(AsyncOperationHandle<AudioClip> handle)
        {
            if (handle.Status != AsyncOperationStatus.Succeeded)
            {
                Addressables.Release(handle);
                return;
            }

            this.soundAudioSource.PlayOneShot(handle.Result);
            StartCoroutine(ReleaseAfterPlay(handle));
        }

        // The handle is released once the one-shot has played through, not while it still plays.
        private IEnumerator ReleaseAfterPlay(AsyncOperationHandle<AudioClip> handle)
        {
            // Realtime waiting ignores Time.timeScale, so the release still happens while the game
            // is paused.
            yield return new WaitForSecondsRealtime(handle.Result.length);
            Addressables.Release(handle);
        }
    }
}
