using UnityEngine;
 
[RequireComponent(typeof(ParticleSystem))]
public class ParticleSystemAttractor : MonoBehaviour
{
    public Transform _target;
    public float _force = 10f;
 
    private ParticleSystem _ps;
    private ParticleSystem.Particle[] _particles;
    private ParticleSystem.MainModule _psMain;
    private Vector3 _directionToTarget;
    private Vector3 _seekForce;
    private Vector3 _targetTransformPosition;
 
    // Micro-optimisations.
    private int _maxParticles;
    private float _forceDeltaTime;
 
    private void Start()
    {
        // Cached once here, so a later change to the system's main module is read through this
        // copy each frame.
        _ps = GetComponent<ParticleSystem>();
        _psMain = _ps.main;
    }
 
    private void LateUpdate()
    {
        // Cache the desired max particles of the particle system this update... just in case it changes.
        _maxParticles = _psMain.maxParticles;
 
        // Re-allocate the particles if
        // the array is null or the length doesn't tally with the maximum number of particles.
        if (_particles == null || _particles.Length < _maxParticles)
            _particles = new ParticleSystem.Particle[_maxParticles];
 
        int particleCount = _ps.GetParticles(_particles);
 
        // Cache the force * Time.deltaTime this update... just incase the force value changes.
        _forceDeltaTime = _force * Time.deltaTime;
 
        /* This switch statement checks the simulation space, and caches the expensive transform.InverseTransformPoint(_target.position)
         * as _targetTransformPosition outside the for loop. */
        switch (_psMain.simulationSpace)
        {
            case ParticleSystemSimulationSpace.Local:
                _targetTransformPosition = transform.InverseTransformPoint(_target.position);
                break;
            case ParticleSystemSimulationSpace.Custom:
                _targetTransformPosition = _psMain.customSimulationSpace.InverseTransformPoint(_target.position);
                break;
            case ParticleSystemSimulationSpace.World:
                _targetTransformPosition = _target.position;
                break;
            // On an unhandled space the target keeps last frame's value (zero on the first frame)
            // and particles still get pulled toward it.
            default:
                Debug.LogError($"Unsuppported simulation space '{System.Enum.GetName(typeof(ParticleSystemSimulationSpace), _psMain.simulationSpace)}'.");
                break;
        }
 
        // Perform operation on all particles.
        for (int i = 0; i < particleCount; i++)
        {
            // Normalising makes the pull independent of distance; a particle exactly on the target
            // normalises a zero vector and gets no push.
            _directionToTarget = Vector3.Normalize(_targetTransformPosition - _particles[i].position);
 
            _seekForce = _directionToTarget * _forceDeltaTime;
 
            _particles[i].velocity += _seekForce;
 
            // Exact equality rarely holds for moving floats, so most particles reach the target
            // and overshoot rather than being killed here.
            if (_particles[i].position == _targetTransformPosition)
                _particles[i].remainingLifetime = 0;
        }
 
        // Apply the particle changes to the Particle System
        _ps.SetParticles(_particles, particleCount);
    }
}
