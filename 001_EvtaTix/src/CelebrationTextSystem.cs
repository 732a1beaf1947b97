using System.Collections;
using UnityEngine;

/// <summary>
/// Shows the board's feedback words (GameFeedbackTextOptions): the word picked is generated, then
/// animated for a while, after which the board animator that asked for it is told the text is done.
/// </summary>
public class CelebrationTextSystem : SingletonGameObject<CelebrationTextSystem>
{
    /// <summary>
    /// How long a generated word stays on the board.
    /// </summary>
    private const float WordDuration = 1.0f;

    private GameFeedbackTextOptions _generatedWord = GameFeedbackTextOptions.Invalid_Feedback_Item;

    public GameFeedbackTextOptions CurrentWordSelection { get; set; }

    /// <summary>
    /// The word being shown, none when Invalid_Feedback_Item.
    /// </summary>
    public GameFeedbackTextOptions GeneratedWord
    {
        get { return _generatedWord; }
    }

    public void GenerateWord()
    {
        _generatedWord = CurrentWordSelection;
    }

    /// <summary>
    /// Plays the generated word; the animator given, if any, is told when it ends.
    /// </summary>
    public void AnimateGeneratedWords(GameBoardAnimator boardAnimator)
    {
        StartCoroutine(Animate(boardAnimator));
    }

    public void CleanUp()
    {
        _generatedWord = GameFeedbackTextOptions.Invalid_Feedback_Item;
    }

    private IEnumerator Animate(GameBoardAnimator boardAnimator)
    {
        yield return new WaitForSeconds(WordDuration);
        if (boardAnimator != null)
        {
            boardAnimator.FinishText();
        }
    }
}
