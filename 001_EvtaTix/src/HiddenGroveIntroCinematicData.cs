/*
 * Plays the region intro. Behind a black screen it starts the character mover's intro spline and
 * switches the camera mover into intro mode at marker 902, then shows that view. It then fades to
 * black again, leaves intro mode, snaps to marker 1, fades back in and starts the character's
 * intro run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HiddenGroveIntroCinematicData : CinematicData
{
    public Animator CinematicCameraAnimator;
    public FluffyUnderware.Curvy.CurvySpline IntroSpline;

    public float PullBackTimer = 3f;

    protected override IEnumerator Sequence()
    {
        // A zero-length fade makes the screen opaque at once, so the setup below is never seen.
        SingletonGameObject<ScreenFader>.Instance.FadeOutToOpaque(null, 0f);
        SingletonGameObject<MapGeometryManager>.Instance.CharacterMover.InitializeIntroSequence(IntroSpline);

        yield return new WaitForEndOfFrame();

        CinematicCameraAnimator.gameObject.SetActive(true);

        SingletonGameObject<MapGeometryManager>.Instance.CameraMover.SetIntro(true);

        SingletonGameObject<MapGeometryManager>.Instance.CameraMover.MoveInstantly(SingletonGameObject<MapGeometryManager>.Instance.MapMarkersById[902], 0f);

        yield return new WaitForEndOfFrame();

        SingletonGameObject<ScreenFader>.Instance.FadeInToTransparent(null, 0.75f);
        yield return new WaitForSeconds(1f);

        // With the default PullBackTimer of 3, the intro view stays up about 4 s, counting the 1 s
        // wait above.
        yield return new WaitForSeconds(PullBackTimer);

        SingletonGameObject<ScreenFader>.Instance.FadeOutToOpaque(null, 1f);
        // Waits 1.25 s, a little longer than the 1 s fade, so the camera switch happens on a fully
        // opaque screen.
        yield return new WaitForSeconds(1.25f);

        CinematicCameraAnimator.gameObject.SetActive(false);
        SingletonGameObject<MapGeometryManager>.Instance.CameraMover.SetIntro(false);

        SingletonGameObject<MapGeometryManager>.Instance.CameraMover.MoveInstantly(SingletonGameObject<MapGeometryManager>.Instance.MapMarkersById[1], 0f);

        SingletonGameObject<ScreenFader>.Instance.FadeInToTransparent(null, 1f);

        yield return new WaitForSeconds(1f);

        // The intro run starts only after the final fade-in has had its full 1 s.
        SingletonGameObject<MapGeometryManager>.Instance.CharacterMover.StartIntroSequence();
        SequenceFinished();
    }
}
