using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An event region's progress in the level popups: how many of its levels are won, as a bar and
/// "won/total", with the level the player is on named when showCurrentLevel is set. The bar fills
/// at once when instant is set, else it moves to the new value.
/// </summary>
public class EventLevelProgressionWidget : WidgetController
{
    private const float FillDuration = 0.5f;

    [SerializeField] private Slider _progressBar;
    [SerializeField] private Text _progressText;
    [SerializeField] private Text _currentLevelText;

    public void Init(RegionData region, bool showCurrentLevel, bool instant)
    {
        base.Init();
        _currentLevelText.gameObject.SetActive(showCurrentLevel);
        if (showCurrentLevel)
        {
            LevelMarkerData current = region.GetHighestIncompleteUnlockedMarker() as LevelMarkerData;
            _currentLevelText.text = current != null ? current.DisplayNumber.ToString() : string.Empty;
        }

        UpdateProgression(region, instant);
    }

    public void UpdateProgression(RegionData region, bool instant)
    {
        List<LevelMarkerData> levels = region.GetAllLevelMarkerData();
        int won = levels.FindAll(region.IsMarkerCompleted).Count;
        _progressText.text = won + "/" + levels.Count;
        float fill = levels.Count > 0 ? (float)won / levels.Count : 0f;
        StopAllCoroutines();
        if (instant)
        {
            _progressBar.value = fill;
        }
        else
        {
            StartCoroutine(Fill(fill));
        }
    }

    private IEnumerator Fill(float target)
    {
        float start = _progressBar.value;
        for (float elapsed = 0f; elapsed < FillDuration; elapsed += Time.deltaTime)
        {
            _progressBar.value = Mathf.Lerp(start, target, elapsed / FillDuration);
            yield return null;
        }
        _progressBar.value = target;
    }
}
