/*
 * Keeps the scene's sky, fog and emissive look in step with the main camera. Start runs in the
 * editor as well as in play mode. It sets the camera clip planes, caches the camera and fog
 * transforms, decides whether sky following can run, and toggles the global vertex fog keyword. In
 * play mode only, it also assigns the fog material, pushes emissive values into child materials
 * and activates listed objects. Each LateUpdate then moves the sky dome and fixed object to the
 * camera's horizontal position, spins the dome, and holds the fog plane at a set height, using the
 * transforms Start cached.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes Start and LateUpdate run in the editor too, which is why the play-only setup in Start is
/// gated on Application.isPlaying.
/// </summary>
[ExecuteInEditMode]
public class EnvironmentController : MonoBehaviour
{
	private Camera _mainCamera;

	private Transform _mainCameraTrans;

	[Header("Camera Settings:")]
	public Vector2 NearFarClipPlane = new Vector2(1f, 120f);

	public Transform SkyDome;

	[Header("Sky Dome Settings:")]
	public bool UpdateSky = true;

	public float SkyDomeScrollSpeed = 0.8f;

	public float SkyDomeHeight;

	public Transform Fixed;

	public float FixedHeight;

	[Header("Mesh Fog Settings:")]
	public MeshRenderer FogRenderer;

	public float FogHeight = 5f;

	public Material FogMaterial;

	private Transform _fogTrans;

	private Transform _fogParentTrans;

	[Header("Vertex Fog Settings:")]
	public bool EnableVertexFog;

	public Color VertexFogColor = Color.white;

	public float FogStart = 50f;

	public float FogEnd = 100f;

	[Range(0f, 1f)]
	[Header("Emissive Material Settings:")]
	public float Emissiveness;

	public Color EmissiveColor = Color.white;

	public GameObject[] EmissiveObjects;

	private List<Material> _emissiveMaterials;

	[Header("Start State:")]
	public GameObject[] ActivateOnStart;

	[Header("Misc:")]
	public GameObject m_CurvedWorldController;

	private void Start()
	{
		_mainCamera = Camera.main;
		if (_mainCamera != null)
		{
			_mainCameraTrans = _mainCamera.transform;
			_mainCamera.nearClipPlane = NearFarClipPlane.x;
			_mainCamera.farClipPlane = NearFarClipPlane.y;
		}
		if (FogRenderer != null)
		{
			_fogTrans = FogRenderer.transform;
			_fogParentTrans = _fogTrans.parent;
		}
		// Overrides the inspector value of UpdateSky, so sky following runs only when both a
		// camera and a sky dome exist at start.
		if (_mainCameraTrans != null && SkyDome != null)
		{
			UpdateSky = true;
			if (Fixed != null)
			{
				Fixed.gameObject.SetActive(true);
			}
		}
		else
		{
			UpdateSky = false;
		}
		SetVertexFogProperties(EnableVertexFog);
		// Material swaps and object activation happen only in play mode, so the scene in the
		// editor is not changed by them.
		if (Application.isPlaying)
		{
			if (m_CurvedWorldController != null)
			{
				m_CurvedWorldController.SetActive(true);
			}
			if (FogRenderer != null && FogMaterial != null)
			{
				FogRenderer.material = FogMaterial;
			}
			else
			{
				Debug.Log("Fog renderer or material is null.");
			}
			SetEmissiveMaterials(EmissiveObjects);
			if (ActivateOnStart != null && ActivateOnStart.Length > 0)
			{
				GameObject[] activateOnStart = ActivateOnStart;
				foreach (GameObject gameObject in activateOnStart)
				{
					if (gameObject != null)
					{
						gameObject.SetActive(true);
					}
				}
			}
		}
	}

	private void SetVertexFogProperties(bool EnableVertexFog)
	{
		// Disabling only turns the keyword off; the global color and distances keep their last
		// values.
		if (EnableVertexFog)
		{
			if (!Shader.IsKeywordEnabled("VFOG_ON"))
			{
				Shader.EnableKeyword("VFOG_ON");
			}
			Shader.SetGlobalColor("_VFogColor", VertexFogColor);
			Shader.SetGlobalFloat("_VFogStart", FogStart);
			Shader.SetGlobalFloat("_VFogEnd", FogEnd);
		}
		else if (Shader.IsKeywordEnabled("VFOG_ON"))
		{
			Shader.DisableKeyword("VFOG_ON");
		}
	}

	public void SetEmissiveMaterials(GameObject[] gos)
	{
		GameObject[] array = gos;
		foreach (GameObject go in array)
		{
			SetEmissiveMaterials(go);
		}
	}

	public void SetEmissiveMaterials(GameObject go)
	{
		List<Material> list = new List<Material>();
		if (go != null)
		{
			Renderer[] componentsInChildren = go.GetComponentsInChildren<Renderer>();
			foreach (Renderer renderer in componentsInChildren)
			{
				// Reading renderer.materials gives each renderer its own material instances, so
				// the edits below do not touch shared material assets.
				list.AddRange(renderer.materials);
			}
			foreach (Material item in list)
			{
				// Each property is written only if the material's shader declares it, so a
				// material with just one of the two gets just that one.
				if (item.HasProperty("_EmissiveColor") || item.HasProperty("_Emissivness"))
				{
					if (item.HasProperty("_EmissiveColor"))
					{
						item.SetColor("_EmissiveColor", EmissiveColor);
					}
					if (item.HasProperty("_Emissivness"))
					{
						item.SetFloat("_Emissivness", Emissiveness);
					}
				}
			}
		}
	}

	private void LateUpdate()
	{
		if (UpdateSky)
		{
			if (_mainCameraTrans != null && SkyDome != null)
			{
				Vector3 position = _mainCameraTrans.position;
				if (Fixed != null)
				{
					// The fixed object follows the camera horizontally but stays at FixedHeight.
					Vector3 position2 = position;
					position2.y = FixedHeight;
					Fixed.position = position2;
				}
				position.y = SkyDomeHeight;
				SkyDome.position = position;
				// Turns in degrees per second around world up; at 0.8 the dome completes a full
				// turn in 450 seconds.
				SkyDome.Rotate(Vector3.up, Time.deltaTime * SkyDomeScrollSpeed);
			}
			else
			{
				// This method never sets the flag back, so following stays off until Start or
				// other code sets it again.
				UpdateSky = false;
			}
		}
		if (FogRenderer != null)
		{
			// Sets local y so that, under an unrotated and unscaled parent, the fog sits at world
			// height FogHeight: a parent at y 2 with FogHeight 5 gives local y 3.
			Vector3 position3 = _fogParentTrans.position;
			_fogTrans.localPosition = new Vector3(0f, FogHeight - position3.y, 0f);
		}
	}
}
