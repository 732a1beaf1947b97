/*
 * Displays the passive power's countdown as mm:ss text and a fill bar. Start resumes the display
 * when PassivePower reports an active power. Setup fixes the start time and runs FinishSetup,
 * which plays the first particle effect for 1.1 seconds before showing the container and enabling
 * the per-frame UpdateTimer. When time runs out, EndTimer plays the second effect, hides the
 * container and clears the power.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PassivePowerUI : SingletonGameObject<PassivePowerUI> {
    public GameObject Container;
    public Image FillImage;
    public Text TimerText;
    public ParticleSystem[] Particles;

    private DateTime _startTime;
    private int _totalMinutes;
    private bool _setup;

    // Use this for initialization
    private void Awake () {
        _startTime = DateTime.MinValue;
        _totalMinutes = 0;
        _setup = false;
        Container.SetActive(false);
    }

    private void Start () {
        StopParticles();
        // IsPowerActive also clears the saved power when it finds none active.
        if (SingletonGameObject<PassivePower>.Instance.IsPowerActive()) {
            Setup(SingletonGameObject<PassivePower>.Instance.Data.TimeInMinutes, false);
        }
    }

    // Update is called once per frame
    private void Update () {
        if (_setup) {
            UpdateTimer();
        }
    }

    public void Setup (int minutes, bool first = true) {
        _totalMinutes = minutes;
        if (first) {
            _startTime = DateTime.Now;
        }
        else if (!first) {
            // Resuming takes the start time from PassivePower, so both count down from the same
            // moment.
            _startTime = SingletonGameObject<PassivePower>.Instance.Data.TimeStamp;
        }

        StartCoroutine(FinishSetup());
    }

    private IEnumerator FinishSetup () {
        Particles[0].Play();
        yield return new WaitForSeconds(1.1f);
        StopParticles();
        UpdateTimer();
        Container.SetActive(true);
        // Update only ticks after this flag is set, which happens after the container is shown.
        _setup = true;
    }

    private void UpdateTimer () {
        var elapsed = DateTime.Now - _startTime;
        int totalSeconds = _totalMinutes * 60;
        // The whole elapsed time in seconds is used.
        int timeLeft = totalSeconds - (int)elapsed.TotalSeconds;
        float unit = (float)timeLeft / (float)totalSeconds;
        // Once no seconds are left the timer ends.
        if (timeLeft > 0) {
            TimerText.text = string.Format("{0:00}:{1:00}", timeLeft/60, timeLeft % 60);
            FillImage.fillAmount = unit;
        }
        else {
            EndTimer();
        }
    }

    private void EndTimer () {
        Particles[1].Play();
        _setup = false;
        Container.SetActive(false);
        SingletonGameObject<PassivePower>.Instance.ClearPower();
    }

    /// <summary>
    /// Particles needs at least two entries, because FinishSetup plays index 0 and EndTimer plays
    /// index 1.
    /// </summary>
    private void StopParticles () {
        for (int i = 0; i < Particles.Length; i++) {
            Particles[i].Stop();
        }
    }
}
