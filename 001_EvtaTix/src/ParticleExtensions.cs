using UnityEngine;
using EvtaTix.Constants;

/// <summary>
/// Extensions for scaling particle systems that were created at full-size to work at another scale.
/// 
/// Converted to extensions for easier use in prefabs.
/// </summary>
public static class ParticleExtensions
{
  /// <summary>
  /// Scales a particle system up or down.
  /// </summary>
  /// <param name="particles"></param>
  /// <param name="scale"></param>
  /// <param name="includeChildren">Whether to look through children as well.</param>
  public static void Scale(this ParticleSystem particles, float scale, bool includeChildren = true)
  {
    // Passes null for the last argument of ParticleScaler.Scale.
    ParticleScaler.Scale(particles, scale, includeChildren, null);
  }

  /// <summary>
  /// Scales particle system based off of the change in scale of the gameobject.
  /// 
  /// Scale is weird with particle systems, and the concept of a full-size particle system doesn't really work
  /// when scaling them down. When user changes the scale of the particle system, the system stays the same size
  /// but the particles coming out of it scale down.
  /// 
  /// This will apply the change in scale from the original size. Keep in mind that once you call this once on a
  /// particle system, that particle system has been permanently changed, so you should NOT have pooled systems like
  /// this.
  /// </summary>
  /// <param name="particles"></param>
  /// <param name="scale"></param>
  /// <param name="includeChildren">Whether to look through children as well.</param>
  public static void ScaleByTransform(this ParticleSystem particles, float scale, bool includeChildren = true)
  {
    // Changes the system for good, so repeated calls on the same system add up.
    ParticleScaler.ScaleByTransform(particles, scale, includeChildren);
  }
}

/// <summary>
/// Every flag defaults to true.
/// </summary>
public class ParticleScalerOptions
{
  public bool shape = true;
  public bool velocity = true;
  public bool clampVelocity = true;
  public bool force = true;
}
