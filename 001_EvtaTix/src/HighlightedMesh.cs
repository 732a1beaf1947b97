/*
 * Pulses the emissive glow of the meshes under HighlightObjects when an EnableMeshHighlight event
 * names this GameObject. Awake gathers every material whose shader has both emissive properties
 * and subscribes to the event. The event either starts PlayHighlight, which can also spawn a
 * continue-cinematic button that ends the glow when pressed, or calls StopHighlight.
 * HighlightEffect pulses "_Emissivness" until it is stopped or the duration runs out, then fades
 * it to zero and turns emission off. The _isActive flag is shared between that coroutine and
 * StopHighlight.
 */
using UnityEngine;
using System.Collections.Generic;
using Debug = EvtaTix.Utilities.DebugLog;

public class HighlightedMesh : MonoBehaviour
{

    /// <summary>
    /// Filled from Renderer.materials, which gives per-renderer material instances, so changes
    /// touch only these meshes.
    /// </summary>
    private List<Material> _renderMaterials = new List<Material>();
    /// <summary>
    /// Default highlight color and pulse speed, replaced by highlightColor and speed when
    /// useOverrideSettings is set.
    /// </summary>
    private Color32 _color = new Color32(255, 207, 122, 255);
    private float _speed = 2f;
    private bool _isActive;
    private float _duration;
    private bool _hideOnDisable;
    private GameObject _continueCinematicGameObject;

    [Header("Override Settings:")]
    public Color32 highlightColor;
    public float speed = 1.0f;
    public bool useOverrideSettings;

    public GameObject _continueCinematicButtonPrefab;

    [Space]
    public GameObject[] HighlightObjects;

    private void Awake()
    {
        foreach (GameObject obj in HighlightObjects)
        {
            MeshRenderer[] array = obj.GetComponentsInChildren<MeshRenderer>();
            foreach (MeshRenderer mr in array)
            {
                foreach (Material mat in mr.materials)
                {
                    if (CheckMaterial(mat))
                    {
                        _renderMaterials.Add(mat);
                    }
                }
            }
        }
        if (useOverrideSettings)
        {
            _color = highlightColor;
            _speed = speed;
        }

        Events.Instance.AddListener<EnableMeshHighlight>(OnEnableMeshHighlight, false);
    }

    private void OnDestroy()
    {
        Events.Instance.RemoveListener<EnableMeshHighlight>(OnEnableMeshHighlight);
    }

    private void OnEnableMeshHighlight(EnableMeshHighlight msg)
    {
        // Events are matched by GameObject name, so every object with that name responds.
        if (gameObject.name == msg.gameObjectName)
        {
            if (msg.enable)
            {
                // An enable event that arrives while the glow is active keeps the running
                // duration; only the hide flag is updated.
                PlayHighlight(msg.duration);
                _hideOnDisable = msg.hideGameObjectOnDisable;
                if (msg.enableCinematicTouchEvent && _continueCinematicButtonPrefab != null)
                {
                    if (_continueCinematicButtonPrefab != null)
                    {
                        _continueCinematicGameObject = Instantiate(_continueCinematicButtonPrefab, SingletonGameObject<GameCanvas>.Instance.GetCinematicTransform(), false) as GameObject;
                        ContinueCinematicComponent component = _continueCinematicGameObject.GetComponent<ContinueCinematicComponent>();
                        // Pressing the button stops the glow using the hide flag from the enabling
                        // event.
                        component.SetCallback(StopHighLightOnCinematicContinue);
                    }
                    else
                    {
                        Debug.LogError("Cinematic continue button prefab not defined on HighlightedMesh.");
                    }
                }
            }
            else
            {
                StopHighlight(msg.hideGameObjectOnDisable);
            }
        }
    }


    private bool CheckMaterial(Material material)
    {
        // Materials missing either property are left out and never changed.
        if (!material.HasProperty("_EmissiveOn") || !material.HasProperty("_EmissiveColor"))
        {
            UnityEngine.Debug.Log("Shader " + material.shader.name + "does not have emissive properties");
            return false;
        }
        return true;
    }

    public void PlayHighlight(float duration = 0)
    {
        if (!_isActive)
        {
            foreach (Material mat in _renderMaterials)
            {
                mat.SetFloat("_EmissiveOn", 1);
                mat.EnableKeyword("EMISSIVE_ON");
                mat.SetColor("_EmissiveColor", _color);
            }
            // A duration of 0 keeps the timer at 0, so the pulse runs until StopHighlight clears
            // _isActive.
            _duration = duration;
            _isActive = true;
            StartCoroutine("HighlightEffect");
        }
    }

    private System.Collections.IEnumerator HighlightEffect()
    {
        yield return new WaitForEndOfFrame();

        float timer = 0f;

        // With _speed 2, PingPong(Time.time * 2, 1) goes from 0 to 1 and back once every second.
        while(_isActive && timer <= _duration)
        {
            foreach(Material mat in _renderMaterials)
            {
                mat.SetFloat("_Emissivness", Mathf.PingPong(Time.time * _speed, 1));
            }

            if(_duration > 0)
            {
                timer += Time.deltaTime;
            }

            yield return null;
        }

        _isActive = false;

        // The fade starts from the first collected material's current value and applies it to all
        // of them.
        float emiss = _renderMaterials[0].GetFloat("_Emissivness");

        yield return new WaitForEndOfFrame();
        while (emiss > 0)
        {
            foreach (Material mat in _renderMaterials)
            {
                mat.SetFloat("_Emissivness", Mathf.Lerp(0, 1, emiss));
            }
            // E.g. a start value of 1 with _speed 2 reaches 0 after about 0.5 seconds; Lerp(0, 1,
            // emiss) clamps the value to the 0 to 1 range.
            emiss -= Time.deltaTime * _speed;
            yield return null;
        }

        yield return new WaitForEndOfFrame();
        foreach (Material mat in _renderMaterials)
        {
            mat.SetFloat("_EmissiveOn", 0);
            mat.DisableKeyword("EMISSIVE_ON");
        }

        yield break;
    }

    public void StopHighlight(bool hide)
    {
        // Clearing the flag makes HighlightEffect leave its pulse loop on its next frame and start
        // the fade; hiding the object also halts its running coroutines, as Unity does for
        // inactive objects.
        _isActive = false;

        if(hide)
        {
            gameObject.SetActive(false);
        }
    }

    private void StopHighLightOnCinematicContinue()
    {
        StopHighlight(_hideOnDisable);
    }
}
