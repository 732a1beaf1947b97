/*
 * Plays sound effects by id. Each id's clip and default volume come from the game manager's sound
 * content. Each id gets one AudioSource on this object, created on first play and reused
 * afterwards, so playing an id again restarts that source with the new settings. A disabled flag,
 * read from player persistence at Awake and later set by PlayerSoundDisabledEvent or
 * ToggleSoundOnOff, stops all tracked sources when it turns on and blocks new plays while it stays
 * on. The music and ambient players are added on first access if none is assigned.
 */
using System.Collections;
using System.Collections.Generic;
using EvtaTix.Enumerations;
using UnityEngine;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// Plays the game's sound effects from the sound content (keyed by the AudioIdentifier's name or
    /// a sound id), and holds the global music player, the ambient player and the main audio
    /// listener.
    /// </summary>
    public class AudioManager : SingletonGameObject<AudioManager>
    {
        [System.Serializable]
        public class AudioClipInfo
        {
            public AudioClip audioClip;
            [Range(0f, 1f)]
            public float volume = 1f;
            public List<string> tags;
        }

        [SerializeField] private MusicPlayer _globalMusicPlayer;
        [SerializeField] private RandomizedAmbientAudio _globalRandomizedAmbientAudio;
        /// <summary>
        /// The AudioListener on the main camera.
        /// </summary>
        [SerializeField] private Behaviour _mainAudioListener;

        /// <summary>
        /// One source per id string. A clip passed directly is keyed by its name, so two clips
        /// sharing a name share a source.
        /// </summary>
        private readonly Dictionary<string, AudioSource> _playingSources = new Dictionary<string, AudioSource>();
                private bool _soundDisabled;

        public MusicPlayer GlobalMusicPlayer
        {
            get
            {
                // Unity reports a destroyed component as null, so a lost player is replaced by a
                // new component on this object.
                if (_globalMusicPlayer == null)
                {
                    _globalMusicPlayer = gameObject.AddComponent<MusicPlayer>();
                }
                return _globalMusicPlayer;
            }
        }

        public RandomizedAmbientAudio GlobalRandomizedAmbientAudio
        {
            get
            {
                if (_globalRandomizedAmbientAudio == null)
                {
                    _globalRandomizedAmbientAudio = gameObject.AddComponent<RandomizedAmbientAudio>();
                }
                return _globalRandomizedAmbientAudio;
            }
        }

        private void Awake()
        {
            _soundDisabled = SingletonGameObject<PlayerPersistenceManager>.Instance.SoundDisabled;
            Events.Instance.AddListener<PlayerSoundDisabledEvent>(HandleSoundDisabledEvent);
        }

        public override void OnDestroy()
        {
            Events.Instance.RemoveListener<PlayerSoundDisabledEvent>(HandleSoundDisabledEvent);
            base.OnDestroy();
        }

        private void HandleSoundDisabledEvent(PlayerSoundDisabledEvent msg)
        {
            _soundDisabled = msg.Disabled;
            if (_soundDisabled)
            {
                StopAllSounds();
            }
        }

        public void PlaySound(AudioIdentifier audioId, float delay = 0f, bool loop = false, bool unstoppable = false,
            float fadeInDuration = 0f, float fadeOutDuration = 0f, float startTime = 0f, float pitch = 0f, float volume = 0f)
        {
            if (audioId == AudioIdentifier.INVALID_AUDIO_ID)
            {
                return;
            }

            AudioClipInfo clipInfo = GetClipInfo(audioId.ToString());
            if (clipInfo != null)
            {
                // A volume of 0 or below falls back to the content's volume. For example, 0.5
                // plays at 0.5, and 0 plays at clipInfo.volume.
                Play(audioId.ToString(), clipInfo.audioClip, volume > 0f ? volume : clipInfo.volume, delay, loop, pitch);
            }
        }

        public void PlaySound(string soundId)
        {
            AudioClipInfo clipInfo = GetClipInfo(soundId);
            if (clipInfo != null)
            {
                Play(soundId, clipInfo.audioClip, clipInfo.volume, 0f, false, 0f);
            }
        }

        public void PlaySound(AudioClip clip, float volume)
        {
            Play(clip != null ? clip.name : string.Empty, clip, volume, 0f, false, 0f);
        }

        public void StopSound(AudioIdentifier audioId)
        {
            StopSound(audioId.ToString());
        }

        public void StopSound(string soundId)
        {
            AudioSource source;
            // A stopped source stays in the dictionary and is reused by the next play of that id.
            if (soundId != null && _playingSources.TryGetValue(soundId, out source) && source != null)
            {
                source.Stop();
            }
        }

        public void StopAllSounds()
        {
            foreach (AudioSource source in _playingSources.Values)
            {
                if (source != null)
                {
                    source.Stop();
                }
            }
        }

        public void ToggleSoundOnOff()
        {
            // Only this object's flag flips, and the next PlayerSoundDisabledEvent overwrites it.
            _soundDisabled = !_soundDisabled;
            if (_soundDisabled)
            {
                StopAllSounds();
            }
        }

        /// <summary>
        /// The clip's length in seconds, 0 when the sound content has no clip for it.
        /// </summary>
        public float GetSoundLength(AudioIdentifier audioId)
        {
            AudioClipInfo clipInfo = GetClipInfo(audioId.ToString());
            return clipInfo != null && clipInfo.audioClip != null ? clipInfo.audioClip.length : 0f;
        }

        /// <summary>
        /// Moves the listener to a cinematic's object until ReturnAudioListener.
        /// </summary>
        public void RequestAudioListener(GameObject owner)
        {
            // Only switches the main listener off; ReturnAudioListener switches it back on.
            EnableAudioListener(false);
        }

        public void ReturnAudioListener()
        {
            EnableAudioListener(true);
        }

        public void EnableAudioListener(bool enable)
        {
            if (_mainAudioListener != null)
            {
                _mainAudioListener.enabled = enable;
            }
        }

        private AudioClipInfo GetClipInfo(string soundId)
        {
            // The level editor plays the board with no game manager, and so with no sound content.
            var soundContent = SingletonGameObject<GameManager>.Exists ? SingletonGameObject<GameManager>.Instance.SoundContentManager : null;
            // Returns null for an empty id, a missing sound content or an id the content lacks.
            // Callers then play nothing.
            if (string.IsNullOrEmpty(soundId) || soundContent == null || !soundContent.ContainsItemId(soundId))
            {
                return null;
            }

            return soundContent.GetItem(soundId).Audio;
        }

        private void Play(string soundId, AudioClip clip, float volume, float delay, bool loop, float pitch)
        {
            if (_soundDisabled || clip == null)
            {
                return;
            }

            AudioSource source;
            // A source whose component was destroyed compares equal to null, so a fresh one
            // replaces it under the same id.
            if (!_playingSources.TryGetValue(soundId, out source) || source == null)
            {
                source = gameObject.AddComponent<AudioSource>();
                _playingSources[soundId] = source;
            }

            source.clip = clip;
            source.volume = volume;
            source.loop = loop;
            // A pitch of 0 or below keeps the source's current pitch, which may be one an earlier
            // play of the same id set.
            if (pitch > 0f)
            {
                source.pitch = pitch;
            }

            // Clip, volume and loop are applied at once, but Play waits. If the same id is played
            // again during the wait, this coroutine starts the source with the newer settings.
            if (delay > 0f)
            {
                StartCoroutine(PlayDelayed(source, delay));
            }
            else
            {
                source.Play();
            }
        }

        private IEnumerator PlayDelayed(AudioSource source, float delay)
        {
            yield return new WaitForSeconds(delay);
            // The disabled flag was checked when the call was made, not after the wait.
            source.Play();
        }
    }
}
