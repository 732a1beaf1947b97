using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A fade over one part of the screen. ScreenFader runs it (SubFadeOutToOpaque,
/// SubFadeInToTransparent) and sets its image's alpha each frame; IsFading blocks a second fade
/// until the running one ends.
/// </summary>
public class SubScreenFader : MonoBehaviour
{
    public Image FadeImage;

    public bool IsFading { get; set; }

    public void UpdateImage(float alpha)
    {
        FadeImage.color = new Color(FadeImage.color.r, FadeImage.color.g, FadeImage.color.b, alpha);
    }
}
