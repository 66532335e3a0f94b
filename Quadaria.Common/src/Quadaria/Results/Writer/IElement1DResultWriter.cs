using Quadaria.CrossSections.Geometry;
using Quadaria.Elements;
using Quadaria.Elements.Geometry;
using Model = Quadaria.Models.Model;

namespace Quadaria.Results.Writer
{
    /// <summary>
    /// Writes the ring of vertices of one section of a 1D element's result mesh: the swept
    /// profile placed at the parameter along the element, with the writer's result as values.
    /// </summary>
    public interface IElement1DResultWriter
    {
        void WriteSection(
            Model model,
            ModelElementStraightLine element1D,
            ISweepableShape sweepProfile,
            ElementMesh mesh,
            double parameter,
            double minEdgeLength);
    }
}
