namespace Quadaria.Loads {
  /// <summary>
  /// Load duration class (e.g. for kmod of timber). Unspecified is zero; the classes follow from
  /// the longest to the shortest, so combining load components keeps the shortest duration.
  /// </summary>
  public enum LoadDuration {
    Unspecified = 0,
    Permanent,
    Long,
    Medium,
    Short,
    Instantaneous
  }
}
