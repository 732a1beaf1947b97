/*
 * Drives the board's powered-up look through two shader properties and a sparkle effect. Glow
 * tweens the backdrop material's _WipePos from 0 to 1 over _fadeTime, plays the sparkles and sets
 * the frame's _LinePos to 1. Restore undoes all three, and Awake starts everything in the restored
 * state.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoardBackdrop : SingletonGameObject<BoardBackdrop>
{
    public ParticleSystem TheSparkles;
    public Renderer FrameRenderer;
    public RawImage Backdrop;
    [SerializeField] private float _fadeTime;

    private Material _frameMat;
    private Material _backdropMaterial;

    private void Awake()
    {
        TheSparkles.Stop();
        _frameMat = FrameRenderer.material;
        _frameMat.SetFloat("_LinePos", 0);
        _backdropMaterial = Backdrop.material;
        SetWipePosition(0);
    }

    public void Glow()
    {
        LeanTween.value(gameObject, SetWipePosition, 0, 1, _fadeTime);
        TheSparkles.Play();
        _frameMat.SetFloat("_LinePos", 1);
    }

    public void Restore()
    {
        // The reverse tween is skipped when the wipe already sits at 0. Otherwise it always starts
        // from 1, even if a Glow tween is still partway through.
        if (_backdropMaterial.GetFloat("_WipePos") != 0)
        {
            LeanTween.value(gameObject, SetWipePosition, 1, 0, _fadeTime);
        }
        TheSparkles.Stop();
        TheSparkles.Clear(true);
        _frameMat.SetFloat("_LinePos", 0);
    }

    private void SetWipePosition(float position)
    {
        _backdropMaterial.SetFloat("_WipePos", position);
    }
}
