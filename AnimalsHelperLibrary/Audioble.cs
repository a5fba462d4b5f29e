/*
 * Plays the clip for an AnimalSoundType on the required AudioSource, either once or looped, and
 * stops it. Each public action first raises its matching event, passing the sound type for the two
 * play events, and then acts on the source. The source is looked up in Awake, so Awake must run
 * before any action.
 */
using UnityEngine;
using Varwin;

namespace AnimalsHelperLibrary
{
    [RequireComponent(typeof(AudioSource))]
    public class Audioble : MonoBehaviour
    {
        // The clip of each sound type, at the index of its AnimalSoundType value.
        public AudioClip[] clips;

        public event SoundEventHandler PlayOneShootCalled;

        public event SoundEventHandler PlayLoopedCalled;

        public event EventHandler StopCalled;

        private AudioSource _audioSource;

        private void Awake()
        {
            _audioSource = GetComponent<AudioSource>();
        }

        [Action("Play sound once", Description = "Проиграть звук один раз")]
        [ActionGroup("Sound")]
        public void PlayAudioOneShot(AnimalSoundType type)
        {
            // The event fires before playback, so subscribers still see the call if the clip
            // lookup below throws.
            PlayOneShootCalled?.Invoke(type);

            Play(type, false);
        }

        [Action("Play sound looped", Description = "Проигрывать звук по кругу")]
        [ActionGroup("Sound")]
        public void PlayAudioLooped(AnimalSoundType type)
        {
            PlayLoopedCalled?.Invoke(type);

            Play(type, true);
        }

        [Action("Stop sound", Description = "Остановить звук")]
        [ActionGroup("Sound")]
        public void StopAudio()
        {
            StopCalled?.Invoke();

            // Stopping leaves clip and loop as they were; the next Play call overwrites both.
            _audioSource.Stop();
        }

        private void Play(AnimalSoundType type, bool loop)
        {
            // The enum value is the array index, so Roar (0) plays clips[0]. A value with no entry
            // in clips throws here.
            _audioSource.clip = clips[(int) type];
            _audioSource.loop = loop;
            _audioSource.Play();
        }

        public delegate void EventHandler();

        public delegate void SoundEventHandler(AnimalSoundType type);
    }
}
