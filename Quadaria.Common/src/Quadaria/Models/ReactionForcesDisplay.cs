namespace Quadaria.Models
{
  /// <summary>
  /// Which reaction component is displayed: the forces along and the moments about the global
  /// axes, in this order (renderers read the value as the component index), or all of them.
  /// </summary>
  public enum ReactionForcesDisplay
  {
    Fx,
    Fy,
    Fz,
    MxGlob,
    MyGlob,
    MzGlob,
    all
  }
}
