/*
 * Awards XP with a particle effect and updates the player's level data. A RequestStart
 * XpAwardSequenceEvent records the star object and the end target. A coroutine then raises
 * Started, shows the top bar, waits half a second and computes the XP gained from the level
 * session. AwardXp plays particles sized to that XP, adds the XP to the starting level data and
 * rolls over levels. It reports the result through PlayerLevelDataChangedEvent and raises Finished
 * once the particles are gone. RequestStop cancels the star's tweens and hides it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Pantheon;

public class XpAwardComponent : MonoBehaviour
{
    [SerializeField] private GameObject _end;
    [SerializeField] private ParticleSystem _rewardVFX;
    [SerializeField] private Animator _rewardvfxController;
    
    private GameObject _starGameObject;
    private GameObject _start;

    private RectTransform _startToTweenRectTransform;
    private Vector3 _starStartPosition = Vector3.zero;
    private Vector2 _starStartSize = Vector2.zero;
    private Vector3 _starEndPosition = Vector3.zero;
    private Vector2 _starEndSize = Vector2.zero;

    private float _duration = 2.0f;

    /// <summary>
    /// The star must carry a Canvas, whose sorting layer is set to UI. The star's starting position
    /// and size and the end object's position and size are recorded before the star is hidden.
    /// </summary>
    private void Setup(GameObject starGameObject)
    {
        if (starGameObject != null)
        {
            _starGameObject = starGameObject;
            _starGameObject.GetComponent<Canvas>().sortingLayerName = "UI";

            if (_starGameObject != null)
            {
                _starStartPosition = _starGameObject.transform.position;

                _startToTweenRectTransform = _starGameObject.GetComponent<RectTransform>();
                if (_startToTweenRectTransform != null)
                {
                    _starStartSize = _startToTweenRectTransform.sizeDelta;
                }

                _starGameObject.SetActive(false);
            }

            if (_end != null)
            {
                _starEndPosition = _end.transform.position;
                RectTransform rt = _end.GetComponent<RectTransform>();

                if (rt)
                {
                    _starEndSize = rt.sizeDelta;
                }
            }
        }
    }

    /// <summary>
    /// Assumes Setup has already stored the star and its RectTransform.
    /// </summary>
    private void Stop()
    {
        LeanTween.cancel(_startToTweenRectTransform);
        LeanTween.cancel(_starGameObject);
        _starGameObject.SetActive(false);
    }

    private void HandleXpAwardSequenceEvent(XpAwardSequenceEvent e)
    {
        // This component also raises Started and Finished on the same event type; the handler
        // ignores those and reacts only to start and stop requests.
        if (e.SequenceEvent == XpAwardSequenceEvent.EventType.RequestStart)
        {
            Setup(e.StarGameObject);
            StartCoroutine(StartXpAwardSequenceCoroutine());
        }
        else if (e.SequenceEvent == XpAwardSequenceEvent.EventType.RequestStop)
        {
            Stop();
        }
    }

    private IEnumerator StartXpAwardSequenceCoroutine()
    {
        WaitForSeconds waitForSeconds = new WaitForSeconds(0.5f);
        Events.Instance.Raise(new XpAwardSequenceEvent
        { SequenceEvent = XpAwardSequenceEvent.EventType.Started });
        Events.Instance.Raise(new TopBarPanelEvent
        { Type = TopBarPanelEvent.EventType.Show, DoTransition = true });
        yield return waitForSeconds;
        StartXpAwardSequence();
    }

    private void StartXpAwardSequence()
    {
        PlayerLevelData startingPlayerLevelData = null;
        int xpGained = 0;
        int levelGained = 0;

        if (SingletonGameObject<GameManager>.Exists && SingletonGameObject<GameManager>.Instance.LevelSessionData != null)
        {
            LevelSessionData levelSessionData = SingletonGameObject<GameManager>.Instance.LevelSessionData;

            startingPlayerLevelData = new PlayerLevelData(levelSessionData.StartingPlayerLevelData);
            // XP gained is the session's current XP plus the bonus stars. Without a GameManager or
            // session, the level data stays null and AwardXp just raises Finished.
            xpGained = levelSessionData.CurrentXP + levelSessionData.CalculateToCBonusStars();

            if (SingletonGameObject<PlayerPersistenceManager>.Exists &&
                SingletonGameObject<PlayerPersistenceManager>.Instance.PlayerLevelData != null)
            {
                PlayerLevelData finalPlayerLevelData = SingletonGameObject<PlayerPersistenceManager>.Instance.PlayerLevelData;
                levelGained = finalPlayerLevelData.Level - startingPlayerLevelData.Level;
            }
        }

        StartCoroutine(AwardXp(startingPlayerLevelData, xpGained));
    }

    private IEnumerator AwardXp(PlayerLevelData playerLevelData, int xpGained)
    {
        if (playerLevelData == null || xpGained <= 0)
        {
            Events.Instance.Raise(new XpAwardSequenceEvent { SequenceEvent = XpAwardSequenceEvent.EventType.Finished });
            yield break;
        }

        var vfxMain = _rewardVFX.main;
        var vfxEmission = _rewardVFX.emission;
        // The particle budget follows the XP: 9 XP allows 10 particles, emitted at 5 per second.
        vfxMain.maxParticles = xpGained + 1;
        vfxEmission.rateOverTime = (xpGained + 1) / 2f;
        _rewardVFX.gameObject.SetActive(true);
        _rewardVFX.Play();

        //Trigger xp gain animation
        _rewardvfxController.SetTrigger("StarGain");

        // Without ready XP data, the level data is left unchanged and no level event is raised,
        // but the effect still plays and Finished still follows.
        if (SingletonGameObject<GameManager>.Instance.XPDataManager != null &&
            SingletonGameObject<GameManager>.Instance.XPDataManager.DataReady)
        {
            // Add XP
            while (xpGained-- > 0)
            {
                // Runs xpGained times, so XP grows by exactly the gained amount.
                playerLevelData.XP++;
            }

            int maxLevel = SingletonGameObject<GameManager>.Instance.XPDataManager.GetMaxLevel();
            long xpRequiredForLevel = SingletonGameObject<GameManager>.Instance.XPDataManager.GetXPRequiredToReachNextLevel(playerLevelData.Level);
            int lastLevel = playerLevelData.Level;

            // Handle level gain and roll over XP
            while (playerLevelData.XP >= xpRequiredForLevel && playerLevelData.Level < maxLevel)
            {
                // Example: level 3 with 40 XP and 30 required moves to level 4 with 10 XP, then
                // checks 10 against level 4's requirement. The loop stops at maxLevel and leaves
                // any surplus XP.
                int startLevel = playerLevelData.Level;

                // The level is levelData.Level + 1 if still less than max level
                playerLevelData.Level = Mathf.Min(playerLevelData.Level + 1, maxLevel);

                // Reduce by required XP if level was increased
                if (playerLevelData.Level > startLevel)
                {
                    playerLevelData.XP -= xpRequiredForLevel;

                    // Recalc for next level
                    xpRequiredForLevel = SingletonGameObject<GameManager>.Instance.XPDataManager.GetXPRequiredToReachNextLevel(playerLevelData.Level);
                }
            }
            //Clamp the Xp value.
            playerLevelData.XP = Mathf.Clamp((int)playerLevelData.XP, 0, (int)xpRequiredForLevel);

            // XP was clamped to between 0 and the next requirement, which caps any surplus left
            // when maxLevel stops the loop.
            Events.Instance.Raise(new PlayerLevelDataChangedEvent
            {
                TriggeredBy = PlayerLevelDataChangedEvent.TriggerType.XpAwardFlow,
                Level = playerLevelData.Level,
                MaxLevel = maxLevel,
                Xp = playerLevelData.XP,
                XpRequiredToReachNextLevel = xpRequiredForLevel,
            });
        }

        // Make sure the vfx system has been terminated
        yield return new WaitWhile(() => _rewardVFX.isEmitting || _rewardVFX.particleCount > 0);

        // Finished is raised only after the particle system stops emitting and its last particle
        // dies, so the effect must not loop indefinitely.
        Events.Instance.Raise(new XpAwardSequenceEvent { SequenceEvent = XpAwardSequenceEvent.EventType.Finished });
        _rewardVFX.gameObject.SetActive(false);
    }

    void Awake()
    {
        // Subscribed in Awake and removed in OnDestroy, so the listener lives exactly as long as
        // the object.
        Events.Instance.AddListener<XpAwardSequenceEvent>(HandleXpAwardSequenceEvent);
    }

    void OnDestroy()
    {
        Events.Instance.RemoveListener<XpAwardSequenceEvent>(HandleXpAwardSequenceEvent);
    }
}
