/*
 * Inspector-assigned chest meshes, material and five lights, exposed as read-only properties so
 * other code can reuse this chest's look.
 */
using UnityEngine;

public class RewardChestVisuals : MonoBehaviour
{
    [SerializeField]
    private MeshFilter _base;
    [SerializeField]
    private MeshFilter _lid;

    [SerializeField]
    private Material _material;

    [SerializeField]
    private Light _highLight;
    [SerializeField]
    private Light _fillLightRight;
    [SerializeField]
    private Light _fillLightLeft;
    [SerializeField]
    private Light _rimLight;
    [SerializeField]
    private Light _interiorLight;

    /// <summary>
    /// These return sharedMesh, so any edit to the returned mesh changes the asset for every object
    /// that uses it.
    /// </summary>
    public Mesh Base { get { return _base.sharedMesh; } }
    public Mesh Lid { get { return _lid.sharedMesh; } }

    public Material Material { get { return _material; } }

    public Light HighLight { get { return _highLight; } }
    public Light FillLightRight { get { return _fillLightRight; } }
    public Light FillLightLeft { get { return _fillLightLeft; } }
    public Light RimLight { get { return _rimLight; } }
    public Light InteriorLight { get { return _interiorLight; } }
}
