namespace Quadaria.Utilities {
  /// <summary>
  /// Severity of a logged message, from none to error; a logger keeps the highest it saw.
  /// </summary>
  public enum ErrorLevel {
    None = 0,
    Message,
    Remark,
    Warning,
    Error
  }
}
