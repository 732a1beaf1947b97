/*
 * Plays random ambient sounds from a list of ids while a map scene is loaded and stops them when a
 * board scene loads. One coroutine loops while _shouldPlay is set: it picks an id and a wait,
 * looks up the clip in the game's sound content manager, waits, then plays the clip and records it
 * as the current sound. StopSounds clears the flag, stops the coroutine and stops the current
 * sound. PassNewIds replaces the list by stopping and then restarting.
 */
using System.Collections;
using System.Collections.Generic;
using EvtaTix;
using EvtaTix.Levels;
using EvtaTix.Match.Core;
using UnityEngine;
using AudioManager = EvtaTix.Match.Core.AudioManager;

public class RandomizedAmbientAudio : MonoBehaviour
{
    [SerializeField]
    private List<string> _audioIdList = new List<string>();

    [SerializeField]
    private float _minWaitTime;
    [SerializeField]
    private float _maxWaitTime;

    [SerializeField]
    private string _nextSound;
    [SerializeField]
    private string _currentSound;

    private List<Coroutine> _soundCoroutines;
    private bool _shouldPlay;

    // Use this for initialization
    private void Start()
    {
        Events.Instance.AddListener<SceneTypeLoadEvent>(SceneLoaded);
    }

    private void OnDestroy()
    {
        StopSounds();

        if (Events.Instance != null)
        {
            Events.Instance.RemoveListener<SceneTypeLoadEvent>(SceneLoaded);
        }
    }

    public void PassNewIds(List<string> ids)
    {
        StopSounds();
        _audioIdList.Clear();
        _audioIdList.AddRange(ids);
        StartSounds();
    }

    private void StartSounds()
    {
        if (_shouldPlay)
        {
            // The sound is already playing.
            return;
        }

        // Needs at least one id, a minimum wait above zero and a maximum strictly above the
        // minimum; for example 2 and 2 are rejected, so nothing plays.
        if (_audioIdList.Count <= 0 || _maxWaitTime <= _minWaitTime || _minWaitTime <= 0f)
        {
            // Bad Config, won't play.
            _shouldPlay = false;
            return;
        }

        _shouldPlay = true;
        _soundCoroutines = new List<Coroutine>();
        _soundCoroutines.Add(StartCoroutine(PlayRandomSound()));
    }

    private void StopSounds()
    {
        _shouldPlay = false;

        if (_soundCoroutines != null && _soundCoroutines.Count > 0)
        {
            foreach (var soundCoroutine in _soundCoroutines)
            {
                if (soundCoroutine != null)
                    StopCoroutine(soundCoroutine);
            }

            _soundCoroutines.Clear();
        }

        // _currentSound is set only after a clip has played, so before that there is nothing to
        // stop and _nextSound is left as it is.
        if (string.IsNullOrEmpty(_currentSound))
        {
            // No Sound playing.
            return;
        }

        if (SingletonGameObject<AudioManager>.Exists)
            SingletonGameObject<AudioManager>.Instance.StopSound(_currentSound);

        _currentSound = string.Empty;
        _nextSound = string.Empty;
    }

    private IEnumerator PlayRandomSound()
    {
        while (_shouldPlay)
        {
            // The int overload of Random.Range excludes the upper bound, so the index stays inside
            // the list.
            int indexToPlay = Random.Range(0, _audioIdList.Count);
            float timeToWait = Random.Range(_minWaitTime, _maxWaitTime);
            _nextSound = _audioIdList[indexToPlay];

            AudioManager.AudioClipInfo nextClip = null;

            if (SingletonGameObject<GameManager>.Instance.SoundContentManager.ContainsItemId(_nextSound))
            {
                nextClip = SingletonGameObject<GameManager>.Instance.SoundContentManager.GetItem(_nextSound).Audio;
            }
            else
            {
                // An id unknown to the content manager stops all playback, so no clip plays and
                // the loop does not go on.
                StopSounds();
            }

            yield return new WaitForSeconds(timeToWait);

            // Checks _shouldPlay again after the wait, since StopSounds may have run in the
            // meantime.
            if (_shouldPlay && nextClip != null && nextClip.audioClip != null)
            {
                SingletonGameObject<AudioManager>.Instance.PlaySound(nextClip.audioClip, nextClip.volume);
                _currentSound = _nextSound;
            }
        }
    }

    private void SceneLoaded(SceneTypeLoadEvent sceneEvent)
    {
        // Only map and board loads change playback; other scene types leave it as it is.
        if (sceneEvent.Event == SceneTypeLoadEvent.EventType.MAP)
        {
            StartSounds();
        }
        else if (sceneEvent.Event == SceneTypeLoadEvent.EventType.BOARD)
        {
            StopSounds();
        }
    }
}
