/*
 * Parameter interval with settable T0, T1 and indexer, plus Min, Mid, Max and Length.
 */
namespace Quadaria.Geometry {
  public interface IInterval {
    bool IncludesParameter(double t);
    double this[int index] { get; set; }
    double Min { get; }
    double Mid { get; }
    double Max { get; }
    double Length { get; }
    double T0 { get; set; }
    double T1 { get; set; }
  }
}
