/*
 * Swaps the sprites on two renderers to the match-six piece art for the given colors, looked up in
 * ContentManager by the upper-cased color name plus a fixed suffix. The second renderer changes
 * only when a second color is passed.
 */
using UnityEngine;
using EvtaTix.Match.Core;

public class ChangeMatch6Sprite : MonoBehaviour 
{
    [SerializeField]
	private SpriteRenderer match6Sprite1;

    [SerializeField]
    private SpriteRenderer match6Sprite2;

    private const string match6NameSuffix = "_MATCH_SIX_PIECE";

    public void ChangeSprite(BoardPieceColor newColor1, BoardPieceColor newColor2 = BoardPieceColor.NoColor)
    {
        // For example, a color named Red looks up RED_MATCH_SIX_PIECE.
        string newSpriteName = newColor1.ToString().ToUpper() + match6NameSuffix;
        match6Sprite1.sprite = ContentManager.Instance.GetSprite(newSpriteName);

        if (newColor2 != BoardPieceColor.NoColor)
        {

            string newSpriteName2 = newColor2.ToString().ToUpper() + match6NameSuffix;
            match6Sprite2.sprite = ContentManager.Instance.GetSprite(newSpriteName2);
        }
    }
}
