/*
 * Keeps a sibling ParticleSystem in step with its parent UIGroup's fade state. On enable, a faded
 * group stops and clears the effect. EnableParticleSystem(true) restarts only systems set to play
 * on awake.
 */
using UnityEngine;

public class UIGroupParticleEffectComponent : MonoBehaviour
{
    private ParticleSystem _particleSystem;
    private UIGroup _parentUIGroup = null;

    public UIGroup ParentUIGroup
    {
        get
        {
            return _parentUIGroup;
        }
        set
        {
            _parentUIGroup = value;
        }
    }

    /// <summary>
    /// Unity runs Awake before OnEnable on the same component, so the cached system is set before
    /// OnEnable checks it.
    /// </summary>
    private void Awake()
    {
        _particleSystem = gameObject.GetComponent<ParticleSystem>();
    }

    /// <summary>
    /// With no parent group assigned, the fade check is skipped and the system keeps its own play
    /// state.
    /// </summary>
    private void OnEnable()
    {
        if(_parentUIGroup != null && _parentUIGroup.IsFaded)
        {
            EnableParticleSystem(false);
        }
    }

    public void EnableParticleSystem(bool enable)
    {
        if (_particleSystem == null)
        {
            return;
        }
        if (enable)
        {
            // Systems not set to play on awake are left stopped when re-enabled.
            if (_particleSystem.main.playOnAwake)
            {
                _particleSystem.Play();
            }
        }
        else
        {
            // Clear removes particles already alive, so nothing stays visible after stopping.
            _particleSystem.Stop();
            _particleSystem.Clear();
        }
    }
}
