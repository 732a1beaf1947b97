/*
 * Links spline control points on the map to environment animators, particle effects, speed values
 * and trigger names set in the inspector. Refresh puts every animator into its setup state, or
 * into its completed idle state when the map character has already moved past that point. The
 * other methods look a segment up by linear search and return its data or fire its animation and
 * effects.
 */
using UnityEngine;
using FluffyUnderware.DevTools;
using FluffyUnderware.DevTools.Extensions;
using MEC;
using I2.Loc;
using System;
using FluffyUnderware.Curvy;
using EvtaTix.FalseProfile;
using TMPro;


public class MapSplineAnimationController : MonoBehaviour
{

    [Serializable]
    public class AnimationControlPoint
    {
        public CurvySplineSegment controlPoint;
        public string animTrigger;
        public Animator environmentAnimator;
        public ParticleSystem[] effects;
        public float speedChange;
    }
    private const string EVENT_TRIGGER = "activate";
    private const string COMPLETED_EVENT_INSTANT_TRIGGER = "active_idle";
    private const string EVENT_SETUP_TRIGGER = "setup";
    [SerializeField]
    private AnimationControlPoint[] controlPoints;
    public void Refresh()
    {
        // Compares the character mover's position along the spline with each point's distance. For
        // example, position 12 against a point at distance 10 gets the completed trigger. The
        // setup trigger is reset first so only the completed state fires.
        for (var x = 0; x < controlPoints.Length; x++)
        {
            if (controlPoints[x].environmentAnimator != null)
            {
                controlPoints[x].environmentAnimator.SetTrigger(EVENT_SETUP_TRIGGER);
                var characterMover = SingletonGameObject<MapGeometryManager>.Instance.CharacterMover;
                Debug.Log(characterMover.Position + " | " + controlPoints[x].controlPoint.Distance);
                if (characterMover.Position > controlPoints[x].controlPoint.Distance)
                {
                    controlPoints[x].environmentAnimator.ResetTrigger(EVENT_SETUP_TRIGGER);
                    controlPoints[x].environmentAnimator.SetTrigger(COMPLETED_EVENT_INSTANT_TRIGGER);
                }
            }
        }
    }
    /// <summary>
    /// Returns the first entry whose control point matches, or null with a warning.
    /// </summary>
    public AnimationControlPoint GetAnimationControlPoint(CurvySplineSegment segment)
    {
        for (int x = 0; x < controlPoints.Length; x++)
        {
            if (controlPoints[x].controlPoint == segment)
            {
                return controlPoints[x];
            }
        }
        Debug.LogWarning("No animation control point assigned");
        return null;

    }
    public bool CheckControlPoint(CurvySplineSegment segment)
    {
        for (int x = 0; x < controlPoints.Length; x++)
        {
            if (controlPoints[x].controlPoint == segment)
            {
                return true;
            }
        }
        return false;

    }
    /// <summary>
    /// Returns 0 when the segment has no entry.
    /// </summary>
    public float GetControlPointSpeed(CurvySplineSegment segment)
    {
        var controlPoint = GetAnimationControlPoint(segment);
        if (controlPoint != null)
        {
            return controlPoint.speedChange;
        }
        Debug.LogWarning("Animation Control Point Speed could not be found");
        return 0f;
    }
    /// <summary>
    /// Dereferences the lookup without a null check, so the segment must have an entry;
    /// CheckControlPoint tests that. TriggerEnvironmentAnimation has the same precondition.
    /// </summary>
    public string GetAnimationTrigger(CurvySplineSegment segment)
    {
        return GetAnimationControlPoint(segment).animTrigger;
    }
    public void TriggerEnvironmentAnimation(CurvySplineSegment segment)
    {
        var controlPointAnimation = GetAnimationControlPoint(segment);

        if (controlPointAnimation.environmentAnimator != null)
        {
            controlPointAnimation.environmentAnimator.SetTrigger(EVENT_TRIGGER);
        }
        if (controlPointAnimation.effects != null)
        {
            for (var x = 0; x < controlPointAnimation.effects.Length; x++)
            {
                controlPointAnimation.effects[x].Play();
            }
        }
    }
}
