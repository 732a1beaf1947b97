/*
 * Plays a cinematic in which a demon monkey and its vine animate under their own camera, the
 * monkey idol replaces the map idol, and the character mover is tweened to an end position. Start
 * first hides both animated objects at HideOffset, and Sequence moves them back to their origin
 * when it runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DarkTonic.MasterAudio;

public class HiddenGroveBuildableCinematicData : CinematicData
{
    public Animator DemonMonkeyAnimator;
    public Vector3 HideOffset;
    public GameObject MapIdol;
    public GameObject DemonMonkeyIdol;
    public Animator DemonMonkeyVine;
    public Camera BuildableCamera;

    public Transform EndPosition;

    public GameObject CharacterMover;

    public void Start()
    {
        // Starts the coroutine by name, so the string must match the method name exactly or
        // nothing runs.
        StartCoroutine("InitalizeSMR");
    }

    // Prepare the animation script so it is not visible when the camera is first setup
    private IEnumerator InitalizeSMR()
    {
        BuildableCamera.gameObject.SetActive(true);
        // Depth -2 is lower than the depth 1 this camera gets in Sequence, so during setup it
        // renders beneath cameras with greater depth.
        BuildableCamera.depth = -2;
        yield return new WaitForEndOfFrame();

        DemonMonkeyVine.transform.localPosition = HideOffset;

        DemonMonkeyAnimator.transform.localPosition = HideOffset;

        BuildableCamera.gameObject.SetActive(false);
    }

    protected override IEnumerator Sequence()
    {
        SingletonGameObject<MapGeometryManager>.Instance.CameraMover.MoveInstantly(SingletonGameObject<MapGeometryManager>.Instance.MapMarkersById[902], 0f);

        // Stop culling demon monkey, since his mesh is enabled mid cinematic
        DemonMonkeyAnimator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
        // AlwaysAnimate keeps both animators updating even while their meshes are off-screen or
        // hidden.
        DemonMonkeyVine.cullingMode = AnimatorCullingMode.AlwaysAnimate;

        // Setup demon monkey camera
        BuildableCamera.gameObject.SetActive(true);
        BuildableCamera.depth = 1;
        DemonMonkeyIdol.SetActive(false);
        DemonMonkeyAnimator.transform.localPosition = Vector3.zero;
        DemonMonkeyVine.transform.localPosition = Vector3.zero;

        yield return new WaitForEndOfFrame();

        DemonMonkeyAnimator.SetTrigger("r1_cinematic");
        DemonMonkeyVine.SetTrigger("r1_cinematic");
        yield return new WaitForSeconds(3f);

        DemonMonkeyIdol.SetActive(true);
        MapIdol.SetActive(false);

        yield return new WaitForSeconds(1.2f);
        // Starts 4.2 s into the animation and lasts 1.5 s, so it ends within the following 4 s
        // wait.
        LeanTween.move(CharacterMover, EndPosition.position, 1.5f);

        DemonMonkeyVine.gameObject.SetActive(false);

        yield return new WaitForSeconds(4f);

        BuildableCamera.gameObject.SetActive(false);

        // Only the monkey animator is set back to full culling once the camera is off.
        DemonMonkeyAnimator.cullingMode = AnimatorCullingMode.CullCompletely;


        SequenceFinished();
    }
}
