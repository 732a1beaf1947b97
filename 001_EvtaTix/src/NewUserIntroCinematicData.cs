/*
 * Runs the first-time intro. Under an opaque fade it hides the monkey idol, prepares the character
 * intro spline, places the spline camera at marker 501, and snaps the follow camera to the
 * cinematic camera. It then fades in and drives the follow camera through the intro, mid and end
 * points while the monkey climbs and the idols swap. Afterward it fades out, reattaches the camera
 * at marker 1, fades back in, and hands control to the character mover's intro. Completion comes
 * from the character-at-end event, not from the coroutine ending.
 */
using FluffyUnderware.Curvy;
using UnityEngine;
using System.Collections;

public class NewUserIntroCinematicData : CinematicData
{
    public Camera CinematicCamera;
    public Animator DemonMonkeyAnimator;
    public GameObject MapIdol;
    public GameObject DemonMonkeyIdol;
    public Transform CameraIntroPoint;
    public Transform CameraMidpoint;
    public Transform CameraEndPoint;
    public GameObject ArtifactPFX;
    public CurvySpline IntroSpline;

    private FollowCamera _mapCamera;

    public float PullBackTimer = 3f;
    
    void Awake()
    {
        Events.Instance.AddListener<CharacterAtEndMoveControlPoint>(OnCharacterAtEndMoveControlPoint, false);
    }

    private void OnDestroy()
    {
        Events.Instance.RemoveListener<CharacterAtEndMoveControlPoint>(OnCharacterAtEndMoveControlPoint);
    }

    private void OnCharacterAtEndMoveControlPoint(CharacterAtEndMoveControlPoint eventMessage)
    {
        // Finishing is driven by the character reaching the end of its move, so the cinematic
        // stays open after the coroutine ends until this event arrives.
        SequenceFinished();
    }

    protected override IEnumerator Sequence()
    {
        _mapCamera = SingletonGameObject<MapGeometryManager>.Instance.FollowCamera;
        
        // A duration of zero makes the screen opaque at once, covering the setup steps that
        // follow.
        SingletonGameObject<ScreenFader>.Instance.FadeOutToOpaque(null, 0f);
        DemonMonkeyIdol.SetActive(false);
        SingletonGameObject<MapGeometryManager>.Instance.CharacterMover.InitializeIntroSequence(IntroSpline);
        // The intro flag is cleared again at the end, just before the character intro starts.
        SingletonGameObject<MapGeometryManager>.Instance.CameraMover.SetIntro(true);

        SingletonGameObject<MapGeometryManager>.Instance.CameraMover.MoveInstantly(SingletonGameObject<MapGeometryManager>.Instance.MapMarkersById[501], 0f, null);
        // Each instant move is followed by a frame wait before the next camera change or fade.
        yield return new WaitForEndOfFrame();
        
        _mapCamera.MoveCamera(CinematicCamera.transform, 0f);
        yield return new WaitForEndOfFrame();
        
        SingletonGameObject<ScreenFader>.Instance.FadeInToTransparent(null, 0.75f);
        SingletonGameObject<GameCanvas>.Instance.FadeHUDOut(null);
        MapIdol.SetActive(true);
        
        _mapCamera.MoveCamera(CameraIntroPoint, 4);

        // The wait equals the 4-second camera move, so the climb trigger fires as the camera
        // reaches the intro point.
        yield return new WaitForSeconds(4);

        DemonMonkeyAnimator.SetTrigger("r1_intro_wall_climb");
        yield return new WaitForEndOfFrame();
        DemonMonkeyAnimator.transform.localPosition = Vector3.zero;
        _mapCamera.MoveCamera(CameraMidpoint, 0f);

        yield return new WaitForSeconds(3);

        // The idols swap 3 seconds after the climb starts.
        DemonMonkeyIdol.SetActive(true);
        MapIdol.SetActive(false);
        
        _mapCamera.MoveCamera(CameraEndPoint, 4);

        // 5.25 seconds covers the 4-second move to the end point plus 1.25 seconds held there.
        yield return new WaitForSeconds(5.25f);
        
        DemonMonkeyAnimator.gameObject.SetActive(false);
        SingletonGameObject<ScreenFader>.Instance.FadeOutToOpaque(null, 0.75f);
        
        // One second outlasts the 0.75-second fade, so the screen is opaque when the camera is
        // reattached and snapped to marker 1.
        yield return new WaitForSeconds(1f);

        _mapCamera.AttachToCameraMover(0f);
        SingletonGameObject<MapGeometryManager>.Instance.CameraMover.MoveInstantly(SingletonGameObject<MapGeometryManager>.Instance.MapMarkersById[1], 0f, null);
        yield return new WaitForEndOfFrame();
        
        SingletonGameObject<ScreenFader>.Instance.FadeInToTransparent(null, 0.75f);
        

        SingletonGameObject<MapGeometryManager>.Instance.CameraMover.SetIntro(false);
        SingletonGameObject<MapGeometryManager>.Instance.CharacterMover.StartIntroSequence();
    }
}
