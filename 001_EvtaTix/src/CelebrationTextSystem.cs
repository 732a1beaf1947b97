using EvtaTix.Enumerations;
using EvtaTix.Utilities;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Writes the board's celebration words, GameBoardAnimator's text for a feedback that has no
/// effect: GenerateWord lays the CelebrationData whose ID names CurrentWordSelection out on pooled
/// CelebrationWords (two for Use2Words), AnimateGeneratedWords plays them and the last one hands
/// the animator back when it ends (GameBoardAnimator.FinishText); CleanUp puts the words away.
/// </summary>
public class CelebrationTextSystem : SingletonGameObject<CelebrationTextSystem>
{
    [SerializeField] private List<CelebrationData> _celebrations = new List<CelebrationData>();
    [SerializeField] private CelebrationWord _wordPrefab;

    private readonly List<CelebrationWord> _words = new List<CelebrationWord>();
    private readonly List<CelebrationWord> _generatedWords = new List<CelebrationWord>();

    public GameFeedbackTextOptions CurrentWordSelection { get; set; }

    public void GenerateWord()
    {
        _generatedWords.Clear();
        CelebrationData data = _celebrations.Find(x => x.ID == CurrentWordSelection.ToString());
        if (data == null)
        {
            DebugLog.LogError("No celebration word for " + CurrentWordSelection);
            return;
        }

        _generatedWords.Add(Generate(data, false));
        if (data.Use2Words)
        {
            _generatedWords.Add(Generate(data, true));
        }
    }

    public void AnimateGeneratedWords(GameBoardAnimator gbAnim)
    {
        // With no word to show, the animator is handed back at once, so its callback still runs.
        if (_generatedWords.Count == 0)
        {
            if (gbAnim != null)
            {
                gbAnim.FinishText();
            }
            return;
        }

        for (int i = 0; i < _generatedWords.Count; i++)
        {
            _generatedWords[i].PlayAnimation(i == _generatedWords.Count - 1 ? gbAnim : null);
        }
    }

    public void CleanUp()
    {
        foreach (CelebrationWord word in _words)
        {
            if (word.InUse)
            {
                word.DeInit();
            }
        }
        _generatedWords.Clear();
    }

    private CelebrationWord Generate(CelebrationData data, bool second)
    {
        string text = second ? data.Word2 : data.Word;
        CelebrationWord word = _words.Find(x => !x.InUse);
        if (word == null)
        {
            word = Instantiate(_wordPrefab, transform);
            _words.Add(word);
        }

        word.Init();
        Vector2 offset = second ? new Vector2(data.MasterOffsetX2, data.MasterOffsetY2) : new Vector2(data.MasterOffsetX, data.MasterOffsetY);
        word.SetText(text, second ? data.FontSize2 : data.FontSize, second ? data.FontKern2 : data.FontKern, data.Use2Words, second, offset);
        word.SetVerts(Spacings(text, second ? data.UniversalSpacing2 : data.UniversalSpacing, second ? data.Spacings2 : data.Spacings),
            Distortions(text, second ? data.DistortionAmount2 : data.DistortionAmount),
            second ? data.Curve2 : data.Curve, second ? data.CurveAmount2 : data.CurveAmount, new List<Vector3>());
        word.SetAnimation(second ? data.AnimationID2 : data.AnimationID, second ? data.AnimationDelays2 : data.AnimationDelays, second ? data.AnimateWord2 : data.AnimateWord);
        return word;
    }

    /// <summary>
    /// Universal spacing leaves the font's kerning alone; otherwise each letter moves right by the
    /// spacings of the letters up to it.
    /// </summary>
    private static List<Vector3> Spacings(string text, bool universal, List<float> spacings)
    {
        var result = new List<Vector3>();
        if (universal || spacings == null)
        {
            return result;
        }

        float x = 0f;
        for (int i = 0; i < text.Length && i < spacings.Count; i++)
        {
            x += spacings[i];
            result.Add(new Vector3(x, 0f, 0f));
        }
        return result;
    }

    /// <summary>
    /// Each letter's four corners move at random by up to the distortion amount.
    /// </summary>
    private static List<Vector3[]> Distortions(string text, float amount)
    {
        var result = new List<Vector3[]>();
        if (amount <= 0f)
        {
            return result;
        }

        for (int i = 0; i < text.Length; i++)
        {
            var corners = new Vector3[4];
            for (int c = 0; c < corners.Length; c++)
            {
                corners[c] = new Vector3(Random.Range(-amount, amount), Random.Range(-amount, amount), 0f);
            }
            result.Add(corners);
        }
        return result;
    }
}
