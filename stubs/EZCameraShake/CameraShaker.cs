// Stand-in for EZ Camera Shake (EZCameraShake): CameraShaker, on the camera, adds up its running shakes each
// frame and offsets its transform by them from its rest position; each CameraShakeInstance fades in, holds
// and fades out, its offset following smooth noise at its magnitude and roughness.
using System.Collections.Generic;
using UnityEngine;

namespace EZCameraShake
{
    public class CameraShaker : MonoBehaviour
    {
        public static CameraShaker Instance;

        public Vector3 DefaultPosInfluence = new Vector3(0.15f, 0.15f, 0.15f);
        public Vector3 DefaultRotInfluence = new Vector3(1f, 1f, 1f);
        public Vector3 RestPositionOffset = Vector3.zero;
        public Vector3 RestRotationOffset = Vector3.zero;

        private readonly List<CameraShakeInstance> _shakes = new List<CameraShakeInstance>();

        private void Awake()
        {
            Instance = this;
        }

        /// <summary>Starts a shake that holds until it is faded out.</summary>
        public CameraShakeInstance StartShake(float magnitude, float roughness, float fadeInTime)
        {
            var shake = new CameraShakeInstance(magnitude, roughness, DefaultPosInfluence, DefaultRotInfluence);
            shake.StartFadeIn(fadeInTime);
            _shakes.Add(shake);
            return shake;
        }

        private void Update()
        {
            Vector3 position = Vector3.zero;
            Vector3 rotation = Vector3.zero;
            for (int i = _shakes.Count - 1; i >= 0; i--)
            {
                CameraShakeInstance shake = _shakes[i];
                if (shake.IsInactive && shake.DeleteOnInactive)
                {
                    _shakes.RemoveAt(i);
                    continue;
                }
                Vector3 offset = shake.UpdateShake(Time.deltaTime);
                position += Vector3.Scale(offset, shake.PositionInfluence);
                rotation += Vector3.Scale(offset, shake.RotationInfluence);
            }
            transform.localPosition = position + RestPositionOffset;
            transform.localEulerAngles = rotation + RestRotationOffset;
        }
    }

    public class CameraShakeInstance
    {
        private readonly float _magnitude;
        private readonly float _roughness;
        private readonly float _seed;
        private float _tick;
        private float _fade;
        private float _fadeInDuration;
        private float _fadeOutDuration;
        private bool _fadingOut;

        internal CameraShakeInstance(float magnitude, float roughness, Vector3 positionInfluence, Vector3 rotationInfluence)
        {
            _magnitude = magnitude;
            _roughness = roughness;
            PositionInfluence = positionInfluence;
            RotationInfluence = rotationInfluence;
            _seed = Random.Range(-100f, 100f);
        }

        /// <summary>When set, the shaker drops this shake once it has faded out.</summary>
        public bool DeleteOnInactive;

        internal Vector3 PositionInfluence { get; private set; }
        internal Vector3 RotationInfluence { get; private set; }

        internal bool IsInactive { get { return _fadingOut && _fade <= 0f; } }

        internal void StartFadeIn(float fadeInTime)
        {
            _fadingOut = false;
            _fadeInDuration = fadeInTime;
            if (fadeInTime <= 0f)
            {
                _fade = 1f;
            }
        }

        public void StartFadeOut(float fadeOutTime)
        {
            _fadingOut = true;
            _fadeOutDuration = fadeOutTime;
            if (fadeOutTime <= 0f)
            {
                _fade = 0f;
            }
        }

        /// <summary>Moves the shake on by one frame and returns its offset.</summary>
        internal Vector3 UpdateShake(float deltaTime)
        {
            if (_fadingOut)
            {
                _fade = _fadeOutDuration > 0f ? Mathf.Max(0f, _fade - deltaTime / _fadeOutDuration) : 0f;
            }
            else if (_fade < 1f)
            {
                _fade = _fadeInDuration > 0f ? Mathf.Min(1f, _fade + deltaTime / _fadeInDuration) : 1f;
            }

            _tick += deltaTime * _roughness;
            float strength = _magnitude * _fade;
            return new Vector3(Noise(_tick, 0f), Noise(_tick, 1f), Noise(_tick, 2f)) * strength;
        }

        /// <summary>Smooth noise in [-1, 1] along t, a different curve for each axis.</summary>
        private float Noise(float t, float axis)
        {
            float s = _seed + axis * 17.3f;
            return 0.5f * Mathf.Sin(t * 2.1f + s) + 0.3f * Mathf.Sin(t * 4.7f + 1.9f * s) + 0.2f * Mathf.Sin(t * 9.3f + 3.1f * s);
        }
    }
}
