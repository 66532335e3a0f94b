using Quadaria.CrossSections.Geometry;
using Quadaria.Elements;
using Quadaria.Elements.Geometry;
using Model = Quadaria.Models.Model;

namespace Quadaria.Results.Writer
{
  /// <summary>
  /// Writes one cross-section ring of a 1D element's result mesh at a parameter along the
  /// element (see ElementMesher).
  /// </summary>
  public interface IElement1DResultWriter
  {
    void WriteSection(Model model, ModelElementStraightLine element, ISweepableShape sweepProfile,
      ElementMesh mesh, double parameter, double minEdgelength);
  }
}
