/*
 * Exposes a model's shell and beam counts as read-only integers.
 */
namespace Quadaria.Licenses {
  public interface IModelBasicInfo {
    int ShellCount { get; }
    int BeamCount { get; }
  }
}
