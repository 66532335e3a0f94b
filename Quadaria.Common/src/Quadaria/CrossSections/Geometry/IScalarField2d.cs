/*
 * Maps a 2D point (x, y) to a single double value.
 */
namespace Quadaria.CrossSections.Geometry {
  public interface IScalarField2d {
    double Evaluate(double x, double y);
  }
}
