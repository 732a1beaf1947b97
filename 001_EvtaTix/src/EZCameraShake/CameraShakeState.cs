/*
 * Names the four phases of a camera shake: fading in, fading out, sustained or inactive.
 */
namespace EZCameraShake {
  public enum CameraShakeState {
    FadingIn,
    FadingOut,
    Sustained,
    Inactive
  }
}
