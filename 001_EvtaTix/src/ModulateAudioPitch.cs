/*
 * Every TimerGoal seconds it picks a random pitch between MinPitch and MaxPitch and glides the
 * AudioSource to it over TimeToLerp seconds.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class ModulateAudioPitch : MonoBehaviour {

    float _timer;
    public float TimerGoal;

    public float MinPitch;
    public float MaxPitch;

    float _oldPitch;
    float _newPitch;

    bool _lerping;
    public float TimeToLerp;
    float _lerpTimer;

    AudioSource aSource;

	// Use this for initialization
	void Start () {
        _timer = 0;
        _lerping = false;
        aSource = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
        _timer += Time.deltaTime;

        // The wait timer keeps counting during a glide, so a new pick can follow right after one
        // ends.
        if (_timer >= TimerGoal && !_lerping)
        {
            _timer = 0.0f;
            _newPitch = Random.Range(MinPitch, MaxPitch);
            _oldPitch = aSource.pitch;
            _lerpTimer = 0.0f;
            _lerping = true;
        }
        else if (_lerping)
        {
            _lerpTimer += Time.deltaTime;
            // Lerp clamps t at 1, so the last frame lands exactly on the new pitch.
            aSource.pitch = Mathf.Lerp(_oldPitch, _newPitch, _lerpTimer / TimeToLerp);
            if (_lerpTimer > TimeToLerp)
            {
                _lerping = false;
            }
        }
	}
}
