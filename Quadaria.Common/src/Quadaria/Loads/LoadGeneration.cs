namespace Quadaria.Loads
{
  /// <summary>
  /// The kinds of loads a mesh load generates; each value is the index of its flag in the
  /// generation pattern a mesh load is initialised with (see ModelUnitLoads).
  /// </summary>
  public enum LoadGeneration
  {
    pointLoad,
    lineLoad
  }
}
