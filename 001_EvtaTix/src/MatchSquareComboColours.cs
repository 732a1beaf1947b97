/*
 * Asset that holds nine scarab sprite meshes for each combo match type. ApplySpritesForCombo looks
 * up the entry for a combo and assigns each of its meshes to the matching renderer slot in a
 * ScarabRenderers bundle.
 */
using System;

using Anima2D;

using EvtaTix.Match.Core;

using UnityEngine;

[CreateAssetMenu(menuName = "Pantheon/Scarab Combo Sprite Data")]
public sealed class MatchSquareComboColours : ScriptableObject
{
	[SerializeField]
	private ComboSprites[] _comboSprites;

	public void ApplySpritesForCombo(ComboMatchType combo, ScarabRenderers renderers)
	{
		// Array.Find returns the first entry with this combo, so later entries with the same combo
		// are never used; when no entry matches it returns null.
		ComboSprites sprites = Array.Find(_comboSprites, x => x.ComboMatchType == combo);

		// An unlisted combo leaves the renderers showing whatever meshes they already had.
		if (sprites == null)
		{
			return;
		}

		Apply(renderers.BackShell, sprites.Sprites.BackShell);
		Apply(renderers.Head, sprites.Sprites.Head);
		Apply(renderers.LeftLeg, sprites.Sprites.LeftLeg);
		Apply(renderers.LeftShell, sprites.Sprites.LeftShell);
		Apply(renderers.LeftWing, sprites.Sprites.LeftWing);
		Apply(renderers.RightLeg, sprites.Sprites.RightLeg);
		Apply(renderers.RightShell, sprites.Sprites.RightShell);
		Apply(renderers.RightWing, sprites.Sprites.RightWing);
		Apply(renderers.Top, sprites.Sprites.Top);
	}

	private static void Apply(SpriteMeshInstance meshInstance, SpriteMesh mesh)
	{
		meshInstance.spriteMesh = mesh;
	}

	/// <summary>
	/// Public and serializable so MatchSquareController can hold one as an Inspector field and pass
	/// it in here.
	/// </summary>
	[Serializable]
	public class ScarabRenderers
	{
		public SpriteMeshInstance BackShell;
		public SpriteMeshInstance Head;
		public SpriteMeshInstance LeftLeg;
		public SpriteMeshInstance LeftShell;
		public SpriteMeshInstance LeftWing;
		public SpriteMeshInstance RightLeg;
		public SpriteMeshInstance RightShell;
		public SpriteMeshInstance RightWing;
		public SpriteMeshInstance Top;
	}

	[Serializable]
	private class ComboSprites
	{
		public ComboMatchType ComboMatchType;
		public ScarabSprites Sprites;
	}

	[Serializable]
	private class ScarabSprites
	{
		public SpriteMesh BackShell;
		public SpriteMesh Head;
		public SpriteMesh LeftLeg;
		public SpriteMesh LeftShell;
		public SpriteMesh LeftWing;
		public SpriteMesh RightLeg;
		public SpriteMesh RightShell;
		public SpriteMesh RightWing;
		public SpriteMesh Top;
	}
}
