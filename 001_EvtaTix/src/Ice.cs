/*
 * Dresses an ice mesh at startup. It can instantiate a frost effect as a child at a set offset and
 * scale, and it can add a "Core" child that draws the same mesh with CoreMaterial at its own
 * offset and scale. Both children take this object's layer.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
public class Ice : MonoBehaviour
{
    public Material CoreMaterial;
    public GameObject FrostFX;

    public bool UseCore;
    public bool UseFrostFX;

    public Vector3 FrostOffset;
    public Vector3 FrostScale;

    public Vector3 CoreOffset;
    public Vector3 CoreScale;

    private Transform _thisTransform;
    private MeshFilter _thisMesh;

    void Awake ()
    {
	    _thisTransform = GetComponent<Transform>();

        if(UseFrostFX)
        {
            GameObject FX = Instantiate(FrostFX, Vector3.zero, Quaternion.identity) as GameObject;
            FX.transform.localScale = FrostScale;
            FX.layer = gameObject.layer;
            // Passing false keeps the local scale set above instead of adjusting it to keep the
            // world scale.
            FX.transform.SetParent(_thisTransform, false);
            FX.transform.localEulerAngles = Vector3.zero;
            FX.transform.localPosition = FrostOffset;
        }

        if(UseCore)
        {
            _thisMesh = GetComponent<MeshFilter>();
            CreateCore();
        }
	}

    void CreateCore()
    {
        GameObject core = new GameObject("Core");
        core.transform.SetParent(_thisTransform);
        core.transform.localEulerAngles = Vector3.zero;

        MeshFilter mf = core.AddComponent<MeshFilter>();
        // Reading MeshFilter.mesh gives this object its own mesh instance, which the core then
        // shares.
        mf.mesh = _thisMesh.mesh;

        MeshRenderer mr = core.AddComponent<MeshRenderer>();
        mr.material = CoreMaterial;

        core.transform.localScale = CoreScale;
        core.transform.localPosition = CoreOffset;
        core.layer = gameObject.layer;
    }
}
