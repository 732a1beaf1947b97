/*
 * Plays background music from a list set in the Inspector. When a new track comes in, every other
 * fading-in or playing track is faded out, and tracks are paused or parked around pause popups and
 * ad events. Each track runs on a pooled MusicSource wrapper around an AudioSource added to this
 * GameObject, and a disabled AudioSource marks a free slot. Per-source MusicState values drive the
 * transitions. Every wait or fade coroutine a source runs is pushed on its coroutineStack, so
 * StopMusicSourceCoroutines can cancel the whole chain at once. Start must fill the lookup
 * dictionary before Play finds anything, and Update polls for tracks that end so it can free them
 * and fire their callback.
 */
using System.Collections;              // used for IEnumerator
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Serialization;
using EvtaTix.Constants;
using EvtaTix.Ads;
using EvtaTix.Utilities;
using Callback = System.Action<EvtaTix.Enumerations.AudioIdentifier>;

namespace EvtaTix.Match.Core
{
  [System.Serializable]
  public class MusicPlayer : UnityEngine.MonoBehaviour
  {
    /// <summary>
    /// Mixer group that Play routes every source to.
    /// </summary>
    [SerializeField]
    private UnityEngine.Audio.AudioMixerGroup _musicMixerGroup;

    /// <summary>
    /// Target of SetMusicPauseEffect(true), blended to over 0.1 seconds.
    /// </summary>
    [SerializeField]
    private UnityEngine.Audio.AudioMixerSnapshot _pausedSnapshot;

    [SerializeField]
    private UnityEngine.Audio.AudioMixerSnapshot _unpausedSnapshot;

    /// <summary>
    /// Copied into _musicDict by Start. An entry with a repeated ID or a null clip is logged and
    /// skipped, so the first entry for an ID wins.
    /// </summary>
    [SerializeField]
    private System.Collections.Generic.List<MusicPlayer.MusicClipEntry> _musicList;

    /// <summary>
    /// Lookup used by Play and GetMusicLength; it stays empty until Start has run.
    /// </summary>
    private System.Collections.Generic.Dictionary<EvtaTix.Enumerations.AudioIdentifier, MusicPlayer.MusicClipInfo> _musicDict = new System.Collections.Generic.Dictionary<EvtaTix.Enumerations.AudioIdentifier, MusicPlayer.MusicClipInfo>();

    /// <summary>
    /// Pool of sources that grows but never shrinks; an entry whose AudioSource is disabled is free
    /// for reuse.
    /// </summary>
    private System.Collections.Generic.List<MusicPlayer.MusicSource> _musicSourceList = new System.Collections.Generic.List<MusicPlayer.MusicSource>();

    /// <summary>
    /// These three hold the last non-oneShot Play request, so DisableMusic(false) can start the
    /// same track again.
    /// </summary>
    private System.Action<EvtaTix.Enumerations.AudioIdentifier> _lastMusicFinishedCallback;

    private EvtaTix.Enumerations.AudioIdentifier _lastMusicID;

    private bool _lastMusicLoopFlag;

    /// <summary>
    /// While true, Play records the request and returns without playing anything.
    /// </summary>
    private bool _musicDisabled;

    /// <summary>
    /// True while an ad is on screen; Play then parks new tracks paused instead of fading them in.
    /// </summary>
    private bool _adVisible;

    [System.Serializable]
    private class MusicClipInfo
    {
      /// <summary>
      /// Unity does not serialize Dictionary fields, so the Inspector edits these as a list of ID
      /// and clip pairs.
      /// </summary>
      public UnityEngine.AudioClip audioClip;
      [Range(0f, 1f)]
      public float volume = 0.5f;
    }

    [System.Serializable]
    private class MusicClipEntry
    {
      public EvtaTix.Enumerations.AudioIdentifier audioID;
      public MusicPlayer.MusicClipInfo clipInfo;
    }

    private class MusicSource
    {
      public UnityEngine.AudioSource audioSource;
      public System.Action<EvtaTix.Enumerations.AudioIdentifier> musicEndedCallback;
      /// <summary>
      /// Handles of the coroutines this source is running, innermost on top; they are cleared
      /// whenever the slot is reused or stopped.
      /// </summary>
      public System.Collections.Generic.Stack<UnityEngine.Coroutine> coroutineStack;
      public MusicPlayer.MusicState state;
      public EvtaTix.Enumerations.AudioIdentifier audioID;
      public float volume;
      /// <summary>
      /// A playing unstoppable source survives a non-forced StopMusic, which reports its remaining
      /// time instead.
      /// </summary>
      public bool unstoppable;
    }

    private enum MusicState : int
    {
      STARTING,
      /// <summary>
      /// STARTED only lasts while FadeInMusicCoroutine calls StopMusic, so the incoming source is
      /// not in a state StopMusic stops and does not fade itself out.
      /// </summary>
      STARTED,
      STOPPING,
      STOPPED,
      PLAYING,
      PAUSING,
      UNPAUSING
    }

    /// <summary>
    /// A delay counts seconds before the track starts. The track then waits for any unstoppable
    /// track to finish before it plays and fades in from zero.
    /// </summary>
    public void Play(EvtaTix.Enumerations.AudioIdentifier audioID, bool loop = true, System.Action<EvtaTix.Enumerations.AudioIdentifier> callback = null, float delay = 0, bool unstoppable = false, bool oneShot = false)
    {
      // One-shot cues never replace the remembered track, so DisableMusic(false) restarts the last
      // real music rather than a cue.
      if (!oneShot)
      {
        _lastMusicFinishedCallback = callback;
        _lastMusicID = audioID;
        _lastMusicLoopFlag = loop;
      }

      if (_musicDisabled || audioID == EvtaTix.Enumerations.AudioIdentifier.INVALID_AUDIO_ID)
      {
        // Only a one-shot caller is told at once; a looping request keeps its callback stored for
        // a later restart.
        if (oneShot && callback != null)
        {
          callback.Invoke(audioID);
        }
        return;
      }
      if (!_musicDict.ContainsKey(audioID))
      {
        DebugLog.LogError("Could not find music for requested audioId: " + audioID);
        return;
      }

      MusicSource musicSource = GetAvailableMusicSource();
      MusicClipInfo music = _musicDict[audioID];
      musicSource.audioSource.clip = music.audioClip;
      // Starts silent; the fade-in raises it to the clip's configured volume.
      musicSource.audioSource.volume = 0;
      musicSource.audioSource.loop = loop;
      musicSource.audioSource.playOnAwake = false;
      // Keeps the source audible while AudioListener.pause is set.
      musicSource.audioSource.ignoreListenerPause = true;
      musicSource.audioSource.priority = 0;
      musicSource.audioSource.outputAudioMixerGroup = _musicMixerGroup;
      musicSource.audioSource.enabled = true;
      // For a one-shot call this is the callback remembered from the last non-oneShot Play, not
      // the callback argument.
      musicSource.musicEndedCallback = _lastMusicFinishedCallback;
      // Handles from the slot's previous track must not be cancelled or popped by this one.
      if (musicSource.coroutineStack == null)
      {
        musicSource.coroutineStack = new Stack<Coroutine>();
      }
      else
      {
        musicSource.coroutineStack.Clear();
      }
      musicSource.audioID = audioID;
      musicSource.volume = music.volume;
      musicSource.unstoppable = unstoppable;

      if (_adVisible)
      {
        // The parked source stays at volume 0 until UnPauseMusic fades it in after the ad.
        musicSource.state = MusicState.PAUSING;
        musicSource.audioSource.Pause();
        // Other parked tracks would otherwise resume alongside this one and stop it.
        foreach (MusicSource other in _musicSourceList)
        {
          if (other != musicSource && other.audioSource.enabled && other.state == MusicState.PAUSING && !other.unstoppable)
          {
            DisableMusicSourceCallback(other);
          }
        }
      }
      else
      {
        musicSource.state = MusicState.STARTING;
        // The fade-in's own handle is pushed here, and PopMusicSourceCoroutineCallback pops it
        // when the fade completes.
        musicSource.coroutineStack.Push(StartCoroutine(FadeInMusicCoroutine(musicSource, delay, PopMusicSourceCoroutineCallback)));
      }
    }

    /// <summary>
    /// Only PLAYING counts, which includes the fade-in. A track still in its delay, fading out or
    /// paused returns false.
    /// </summary>
    public bool IsMusicPlaying(EvtaTix.Enumerations.AudioIdentifier audioId)
    {
      bool result = false;
      foreach (MusicSource musicSource in _musicSourceList)
      {
        if (!musicSource.audioSource.enabled) { continue; }
        if (musicSource.audioID == audioId && musicSource.state == MusicState.PLAYING)
        {
          result = true;
          break;
        }
      }
      return result;
    }

    /// <summary>
    /// Returns the seconds left on an unstoppable playing track, for example 30 for a 120-second
    /// clip at time 90. With several such tracks, the last one checked sets the value.
    /// </summary>
    public float StopMusic(float delay = 0, bool force = false)
    {
      float stopDelay = 0;
      foreach (MusicSource musicSource in _musicSourceList)
      {
        if (!musicSource.audioSource.enabled) { continue; }
        if (!force && musicSource.unstoppable && musicSource.state == MusicState.PLAYING)
        {
          stopDelay = GetMusicLength(musicSource.audioID) - musicSource.audioSource.time;
        }
        else if ((force && musicSource.state != MusicState.STOPPING) || (musicSource.state == MusicState.STARTING || musicSource.state == MusicState.PLAYING))
        {
          // Cancels any fade-in first so the two fades do not both write the volume.
          StopMusicSourceCoroutines(musicSource);
          musicSource.state = MusicState.STOPPING;
          musicSource.coroutineStack.Push(StartCoroutine(FadeOutMusicCoroutine(musicSource, delay, DisableMusicSourceCallback)));
        }
      }

      return stopDelay;
    }

    /// <summary>
    /// Parked and unpausing sources are freed at once with no fade, so they never resume.
    /// </summary>
    public void StopPausedMusic()
    {
      foreach (MusicSource musicSource in _musicSourceList)
      {
        if (!musicSource.audioSource.enabled) { continue; }
        if (musicSource.state == MusicState.PAUSING || musicSource.state == MusicState.UNPAUSING)
        {
          musicSource.state = MusicState.STOPPING;
          DisableMusicSourceCallback(musicSource);
        }
      }
    }

    /// <summary>
    /// Does nothing when the flag is unchanged. Disabling force-stops every track, unstoppable ones
    /// included, and enabling replays the remembered request with no delay.
    /// </summary>
    public void DisableMusic(bool disabled)
    {
      if (_musicDisabled == disabled)
      {
        return;
      }

      _musicDisabled = disabled;

      if (PlayerPersistenceManager.Exists)
      {
        PlayerPersistenceManager.Instance.MusicDisabled = disabled;
      }

      if (disabled)
      {
        StopMusic(0, true);
      }
      else
      {
        Play(_lastMusicID, _lastMusicLoopFlag, _lastMusicFinishedCallback);
      }
    }

    /// <summary>
    /// A negative fadeOutDuration means the default from Constants. Playing sources fade out and
    /// are then paused by PauseMusicSourceCallback.
    /// </summary>
    public void PauseMusic(float delay = 0f, float fadeOutDuration = -1)
    {
      foreach (MusicSource musicSource in _musicSourceList)
      {
        if (!musicSource.audioSource.enabled) { continue; }
        if (musicSource.state == MusicState.PLAYING)
        {
          StopMusicSourceCoroutines(musicSource);
          musicSource.state = MusicState.PAUSING;
          musicSource.coroutineStack.Push(StartCoroutine(FadeOutMusicCoroutine(musicSource, delay, PauseMusicSourceCallback, fadeOutDuration)));
        }
        else if (musicSource.state == MusicState.STARTING)
        {
          // Not audible yet, so it is parked without a fade; UnPauseMusic starts it again.
          StopMusicSourceCoroutines(musicSource);
          musicSource.state = MusicState.PAUSING;
        }
      }
    }

    /// <summary>
    /// Fades every parked source back in from zero. Each passes through StopMusic again, which
    /// fades out any other track still starting or playing.
    /// </summary>
    public void UnPauseMusic(float delay = 0, float fadeInDuration = -1)
    {
      foreach (MusicSource musicSource in _musicSourceList)
      {
        if (!musicSource.audioSource.enabled) { continue; }
        if (musicSource.state == MusicState.PAUSING)
        {
          StopMusicSourceCoroutines(musicSource);
          musicSource.state = MusicState.UNPAUSING;
          musicSource.coroutineStack.Push(StartCoroutine(FadeInMusicCoroutine(musicSource, delay, PopMusicSourceCoroutineCallback, fadeInDuration)));
        }
      }
    }

    /// <summary>
    /// An ID missing from _musicDict makes the dictionary indexer throw KeyNotFoundException.
    /// </summary>
    public float GetMusicLength(EvtaTix.Enumerations.AudioIdentifier audioID) 
    {
      if (audioID == EvtaTix.Enumerations.AudioIdentifier.INVALID_AUDIO_ID)
      {
        return 0;
      }

      MusicClipInfo music = _musicDict[audioID];
      return music.audioClip.length;
    }

    /// <summary>
    /// Changes only the mixer snapshot; sources keep playing.
    /// </summary>
    public void SetMusicPauseEffect(bool bPaused)
    {
      if (bPaused)
      {
        _pausedSnapshot.TransitionTo(0.1f);
      }
      else
      {
        _unpausedSnapshot.TransitionTo(0.1f);
      }
    }

    #region MonoBehaviour methods
    /// <summary>
    /// The listeners added here are removed in OnDestroy.
    /// </summary>
    private void Start()
    {
      _musicDict.Clear();
      foreach(var musicEntry in _musicList)
      {
        if (_musicDict.ContainsKey(musicEntry.audioID))
        {
          DebugLog.LogError("Duplicate key detected: " + musicEntry.audioID + ". Check music list entries.");
        }
        else if (musicEntry.clipInfo.audioClip == null)
        {
          DebugLog.LogError("ERROR: Null clip found for Audio ID: " + musicEntry.audioID);
        }
        else
        {
          MusicClipInfo newClipInfo = new MusicClipInfo();
          newClipInfo.audioClip = musicEntry.clipInfo.audioClip;
          newClipInfo.volume = musicEntry.clipInfo.volume;

          _musicDict.Add(musicEntry.audioID, newClipInfo);
        }
      }

      Events.Instance.AddListener<PlayerMusicDisabledEvent>(this.HandleMusicDisabledEvent);
      Events.Instance.AddListener<PopupEvent>(this.HandlePopupEvents);
      Events.Instance.AddListener<ApplicationRestartEvent>(this.HandleApplicationRestart);
      Events.Instance.AddListener<IncentivizedAdEvent>(this.HandleIncentivizedAdEvent);
      Events.Instance.AddListener<InterstitialAdEvent>(this.HandleInterstitialAdEvent);
    }

    private void OnDestroy()
    {
      Events.Instance.RemoveListener <IncentivizedAdEvent>(this.HandleIncentivizedAdEvent);
      Events.Instance.RemoveListener<InterstitialAdEvent>(this.HandleInterstitialAdEvent);
      Events.Instance.RemoveListener<ApplicationRestartEvent>(this.HandleApplicationRestart);
      Events.Instance.RemoveListener<PopupEvent>(this.HandlePopupEvents);
      Events.Instance.RemoveListener<PlayerMusicDisabledEvent>(this.HandleMusicDisabledEvent);
    }
    #endregion MonoBehaviour methods

    #region Event Handlers

    private void HandleApplicationRestart(ApplicationRestartEvent msg)
    {
      SetMusicPauseEffect(false);
    }

    private void HandleMusicDisabledEvent(PlayerMusicDisabledEvent msg)
    {
      DisableMusic(msg.Disabled);
    }

    private void HandlePopupEvents(PopupEvent msg)
    {
      // Only the quit-level and settings popups switch to the paused snapshot.
      if (msg.PopupController is QuitLevelPopupController || msg.PopupController is SettingsPopupController)
      {
        if (msg.Type == PopupEvent.EventType.TransitionIn)
        {
          SetMusicPauseEffect(true);
        }
        else if (msg.Type == PopupEvent.EventType.TransitionOut)
        {
          SetMusicPauseEffect(false);
        }
      }
    }

    private void HandleIncentivizedAdEvent(IncentivizedAdEvent msg)
    {
      switch (msg.EventType)
      {
        case IncentivizedAdEvent.Type.IncentivizedShown:
          // Existing tracks fade out first; once the flag is set, later Play calls park their
          // track until the ad finishes.
          PauseMusic();
          _adVisible = true;
          break;
        case IncentivizedAdEvent.Type.IncentivizedFinished:
          _adVisible = false;
          UnPauseMusic();
          break;
        default:
          break;
      }
    }

    private void HandleInterstitialAdEvent(InterstitialAdEvent msg)
    {
      switch (msg.EventType)
      {
        case InterstitialAdEvent.Type.InterstitialShown:
          // Same sequence as for incentivized ads.
          PauseMusic();
          _adVisible = true;
          break;
        case InterstitialAdEvent.Type.InterstitialFinished:
          _adVisible = false;
          UnPauseMusic();
          break;
        default:
          break;
      }
    }
    #endregion Event Handlers

    private void Update()
    {
      // poll for ended music and call the callback if necessary
      foreach (MusicSource musicSource in _musicSourceList)
      {
        // Only a non-looping clip stops on its own while PLAYING; a looping one never reaches this
        // branch.
        if (musicSource.state == MusicState.PLAYING && musicSource.audioSource.enabled && !musicSource.audioSource.isPlaying)
        {
          // The slot is freed before the callback runs, so a callback that calls Play can reuse
          // it.
          DisableMusicSourceCallback(musicSource);

          if (musicSource.musicEndedCallback != null)
          {
            musicSource.musicEndedCallback(musicSource.audioID);
          }
        }
      }
    }

    #region Coroutines
    /// <summary>
    /// After the delay, other tracks are faded out. If an unstoppable one is still playing, the
    /// source waits for its remaining time before playing and fading in.
    /// </summary>
    private IEnumerator FadeInMusicCoroutine(MusicSource musicSource, float delay, System.Action<MusicSource> completeCallback, float fadeInDuration = -1)
    {
      Coroutine coroutine;

      // wait for some delay
      if (delay > 0)
      {
        coroutine = StartCoroutine(WaitCoroutine(delay));
        // Pushed so that a stop or pause during the wait cancels it together with the parent
        // coroutine.
        musicSource.coroutineStack.Push(coroutine);
        yield return coroutine;
        musicSource.coroutineStack.Pop();
      }

      musicSource.state = MusicState.STARTED;
      float stopDelay = StopMusic();

      if (stopDelay > 0)
      {
        // Marked STARTING again so a pause or stop during this wait treats it as not yet audible.
        musicSource.state = MusicState.STARTING;
        coroutine = StartCoroutine(WaitCoroutine(stopDelay));
        musicSource.coroutineStack.Push(coroutine);
        yield return coroutine;
        musicSource.coroutineStack.Pop();
      }

      musicSource.audioSource.Play();

      musicSource.state = MusicState.PLAYING;

      // If the AudioSource failed to start, the slot is freed so it does not linger in PLAYING.
      if (!musicSource.audioSource.isPlaying)
      {
        DebugLog.LogError("Failed to play Music Player audio source: " + musicSource.audioID);
        DisableMusicSourceCallback(musicSource);
        yield break;
      }

      // fade in the music
      if (fadeInDuration < 0)
      {
        fadeInDuration = Constants.Constants.MusicFadeInDuration;
      }
      coroutine = StartCoroutine(FadeAudioSourceCoroutine(musicSource.audioSource, 0, musicSource.volume, fadeInDuration));
      musicSource.coroutineStack.Push(coroutine);
      yield return coroutine;
      musicSource.coroutineStack.Pop();

      // Play and UnPauseMusic pass PopMusicSourceCoroutineCallback, which pops this coroutine's
      // own handle.
      completeCallback(musicSource);
    }

    /// <summary>
    /// Fades from the current volume, which may still be partway through a fade-in, down to zero;
    /// the callback then disables or pauses the source.
    /// </summary>
    private IEnumerator FadeOutMusicCoroutine(MusicSource musicSource, float delay, System.Action<MusicSource> completeCallback, float fadeOutDuration = -1)
    {
      Coroutine coroutine;

      // wait for some delay
      if (delay > 0)
      {
        coroutine = StartCoroutine(WaitCoroutine(delay));
        musicSource.coroutineStack.Push(coroutine);
        yield return coroutine;
        musicSource.coroutineStack.Pop();
      }

      if (fadeOutDuration < 0)
      {
        fadeOutDuration = Constants.Constants.MusicFadeOutDuration;
      }

      coroutine = StartCoroutine(FadeAudioSourceCoroutine(musicSource.audioSource, musicSource.audioSource.volume, 0, fadeOutDuration));
      musicSource.coroutineStack.Push(coroutine);
      yield return coroutine;
      musicSource.coroutineStack.Pop();

      completeCallback(musicSource);
    }

    /// <summary>
    /// Linear fade driven by elapsed Time.time, so it follows Time.timeScale. For example, 0 to 0.5
    /// over 2 seconds gives 0.25 after 1 second. A zero duration skips the loop and sets the end
    /// volume directly.
    /// </summary>
    private IEnumerator FadeAudioSourceCoroutine(UnityEngine.AudioSource audioSource, float startVolume, float endVolume, float totalDuration)
    {
      float duration = 0;
      float previousTime = Time.time;
      float volumeDelta = endVolume - startVolume;

      while (duration < totalDuration)
      {
        float currentTime = Time.time;
        // The first frame writes startVolume exactly because duration is still 0.
        float ratio = duration / totalDuration;
        audioSource.volume = startVolume + ratio * volumeDelta;
        duration += currentTime - previousTime;
        previousTime = currentTime;
        yield return null;
      }

      // Ensures the exact target volume despite frame-time overshoot.
      audioSource.volume = endVolume;
    }

    /// <summary>
    /// A zero or negative time completes at once without yielding.
    /// </summary>
    private IEnumerator WaitCoroutine(float time)
    {
      if (time > 0)
      {
        yield return new WaitForSeconds(time);
      }
    }
    
    /// <summary>
    /// Returns the first free pooled source, or adds a new AudioSource component when none is free.
    /// </summary>
    private MusicSource GetAvailableMusicSource()
    {
      for (int i = 0; i < _musicSourceList.Count; ++i)
      {
        if (!_musicSourceList[i].audioSource.enabled)
        {
          return _musicSourceList[i];
        }
      }

      MusicSource newMusicSource = new MusicSource();
      newMusicSource.audioSource = gameObject.AddComponent<AudioSource>();

      _musicSourceList.Add(newMusicSource);

      return newMusicSource;
    }
    #endregion Coroutines

    #region Coroutine Callbacks
    /// <summary>
    /// Empties the stack, stopping each non-null coroutine, including nested waits and fades.
    /// </summary>
    private void StopMusicSourceCoroutines(MusicSource source)
    {
      while( source.coroutineStack.Count > 0 )
      {
        Coroutine coroutine = source.coroutineStack.Pop();
        if (coroutine != null)
        {
          StopCoroutine(coroutine);
        }
      }
    }

    private void PopMusicSourceCoroutineCallback(MusicSource musicSource)
    {
      if (musicSource.coroutineStack.Count <= 0)
      {
        DebugLog.LogError("Error trying to pop an empty stack!");
        return;
      }

      musicSource.coroutineStack.Pop();
    }

    /// <summary>
    /// Returns the slot to the pool by cancelling its coroutines, stopping playback and disabling
    /// the AudioSource.
    /// </summary>
    private void DisableMusicSourceCallback(MusicSource musicSource)
    {
      StopMusicSourceCoroutines(musicSource);
      musicSource.audioSource.Stop();
      musicSource.state = MusicState.STOPPED;
      musicSource.audioSource.enabled = false;
    }

    /// <summary>
    /// Pauses at zero volume after the fade-out and pops its handle; the state stays PAUSING for
    /// UnPauseMusic.
    /// </summary>
    private void PauseMusicSourceCallback(MusicSource musicSource)
    {
      musicSource.audioSource.Pause();
      PopMusicSourceCoroutineCallback(musicSource);
    }
    
    #endregion Coroutine Callbacks
  }
}
