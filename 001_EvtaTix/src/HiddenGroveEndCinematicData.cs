/*
 * Runs the end-of-map cinematic. It fades the HUD and starts the character mover along the end
 * spline. When the character reaches the end control point, it finishes and loads the map scene
 * for any region id received through LoadMapScenePostCinematic.
 */
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using EvtaTix.Utilities;

public class HiddenGroveEndCinematicData : CinematicData
{
    [SerializeField]
    private FluffyUnderware.Curvy.CurvySpline _endSpline;

    /// <summary>
    /// Zero means no target region has been received; the control-point handler then finishes
    /// without loading anything.
    /// </summary>
    private int _loadTargetRegionId;

    private void Awake()
    {
        Events.Instance.AddListener<LoadMapScenePostCinematic>(OnLoadMapScenePostCinematic);
    }

    private void OnDestroy()
    {
        Events.Instance.RemoveListener<CharacterAtEndMoveControlPoint>(OnCharacterAtEndMoveControlPoint);
        Events.Instance.RemoveListener<LoadMapScenePostCinematic>(OnLoadMapScenePostCinematic);
    }

    private void OnCharacterAtEndMoveControlPoint(CharacterAtEndMoveControlPoint eventMessage)
    {
        SequenceFinished();

        if (_loadTargetRegionId == 0)
        {
            return;
        }

        // A false return means the region's map scene is not yet available, and only an error is
        // logged.
        if (!SingletonGameObject<GameSceneManager>.Instance.LoadMapSceneIfAvailable(_loadTargetRegionId))
        {
            DebugLog.LogError("Region id \"" + _loadTargetRegionId + "\" not ready to load");
        }
    }

    protected override IEnumerator Sequence()
    {
        SingletonGameObject<GameCanvas>.Instance.FadeHUDOut();
        // Subscribed here rather than in Awake, so control-point events raised before the sequence
        // starts are not handled.
        Events.Instance.AddListener<CharacterAtEndMoveControlPoint>(OnCharacterAtEndMoveControlPoint);
        SingletonGameObject<MapGeometryManager>.Instance.CharacterMover.InitializeEndSequence(_endSpline);

        yield return new WaitForSeconds(1f);
    }

    private void OnLoadMapScenePostCinematic(LoadMapScenePostCinematic eventMessage)
    {
        _loadTargetRegionId = eventMessage.regionId;
    }
}
