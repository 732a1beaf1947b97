/*
 * Holds inspector-set character rendering options; LightDirection sets each light axis to -1, 0 or
 * 1.
 */
using UnityEngine;

public class CharacterSettings : MonoBehaviour
{
	public bool UseCurvedWorld;
	public bool UseAlpha;
	public bool UseLightProbes;
	public float Alpha;
	public float LightIntensity;
	public float ShadowIntensity;
	public Color ShadowColor;
	public LightDirection LightX;
	public LightDirection LightZ;

	public enum LightDirection {NegativeOne = -1, Zero = 0, One = 1};
}
