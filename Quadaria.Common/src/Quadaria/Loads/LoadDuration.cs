namespace Quadaria.Loads {
  /// <summary>
  /// Load duration of a load-case; the numbers 0 to 4 are those the load-case properties component
  /// offers. Unspecified is zero; later durations follow in order, so append at the end.
  /// </summary>
  public enum LoadDuration {
    Unspecified = 0,
    Long,
    Medium,
    Short,
    Instantaneous,

    Permanent
  }
}
