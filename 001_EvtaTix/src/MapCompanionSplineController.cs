/*
 * Spawns a companion that trails the map character on its own spline and decides from saved
 * progress whether it is shown. Setup runs when the map controller announces itself. After that
 * the character controller drives the companion, either placing it instantly or starting a delayed
 * run toward a target given as a spline fraction (TF). EndMoveControlPoint stops that run at the
 * matching control point.
 */
using System.Collections;
using System.Collections.Generic;
using FluffyUnderware.Curvy;
using FluffyUnderware.Curvy.Controllers;
using EvtaTix.Utilities;
using UnityEngine;

public class MapCompanionSplineController : SplineController
{
    /// <summary>
    /// Ties visibility to progress. When the FTUE step named by sequence is done, or the level at
    /// markerId is completed at difficulty 0, enabled decides whether the companion shows.
    /// </summary>
    [System.Serializable]
    public class CompanionProgressPoint
    {
        public string sequence;
        public bool enabled;
        public int markerId;
    }


    public GameObject companionPrefab;
    public string locomotionTrigger;
    public float locomotionSpeed;
    /// <summary>
    /// Seconds between a move request and the companion starting to run.
    /// </summary>
    public float locomotionDelay = 0.75f;

    public GameObject companion { get { return _companion.gameObject; } }

    public CompanionProgressPoint[] companionSequences;

    private Animator _companion;
    /// <summary>
    /// Holds a TF fraction of the spline, not a distance, and is compared with control point TF
    /// values.
    /// </summary>
    private float _targetDistance;

    public void Awake()
    {
        Events.Instance.AddListener<MapControllerAwake>(OnMapInitialized);
    }

    public void OnDestroy()
    {
        Events.Instance.RemoveListener<MapControllerAwake>(OnMapInitialized);

    }

    public void Setup()
    {
        GameObject newCompanion = Instantiate(companionPrefab);
        newCompanion.transform.SetParent(transform, false);

        _companion = newCompanion.GetComponent<Animator>();

        // Scans from the last entry back, and the first entry whose condition is met decides
        // visibility. If none is met, the companion is hidden. With no entries, the prefab's own
        // active state is kept.
        if (companionSequences.Length > 0)
        {
            bool status = false;
            for (int i = companionSequences.Length - 1; i >= 0; i--)
            {
                if (CheckCompanionStatus(companionSequences[i]))
                {
                    status = companionSequences[i].enabled;
                    break;
                }
            }

            newCompanion.SetActive(status);
        }
    }

    /// <summary>
    /// Converts the character's TF to a distance on this spline so both sit at the same fraction;
    /// for example, TF 0.5 is the midpoint.
    /// </summary>
    public void MoveInstantly(float characterTF)
    {
        Position = Spline.TFToDistance(characterTF);
    }

    public void MoveToNextWaypoint(float characterTF)
    {
        // Started by name. Each call starts another delayed StartLocomotion without stopping
        // earlier ones.
        StartCoroutine("StartLocomotion");

        _targetDistance = characterTF;
    }

    private IEnumerator StartLocomotion()
    {
        yield return new WaitForSeconds(locomotionDelay);

        Speed = locomotionSpeed;

        if (_companion.gameObject.activeInHierarchy)
            _companion.SetTrigger(locomotionTrigger);
    }

    public void EndMoveControlPoint(CurvySplineMoveEventArgs e)
    {
        // Stops at a control point within 0.01 TF of the target, or past it.
        if (_targetDistance - e.ControlPoint.TF <= 0.01)
        {
            Speed = 0;
            if (_companion.gameObject.activeInHierarchy)
                _companion.SetTrigger("idle");
        }
    }

    private bool CheckCompanionStatus(CompanionProgressPoint progressPoint)
    {
        if (SingletonGameObject<PlayerPersistenceManager>.Instance.HasCompletedFTUEStep(progressPoint.sequence))
            return true;

        if (SingletonGameObject<MapController>.Exists &&
            SingletonGameObject<MapController>.Instance.MapRegionData.IsLevelAtMarkerCompletedAtDifficulty(progressPoint.markerId, 0))
        {
            return true;
        }

        return false;
    }

    public void EnableCompanion(bool enable)
    {
        _companion.gameObject.SetActive(enable);
    }


    private void OnMapInitialized(MapControllerAwake ev)
    {
        Setup();

        // Unsubscribes after the first event, so this handler spawns a companion once.
        Events.Instance.RemoveListener<MapControllerAwake>(OnMapInitialized);
    }
}
