/*
 * Drives an ExportBuilder through one fixed sequence: start a product, then materials, cross
 * sections, vertices, elements, load cases, supports, point loads, element loads and mesh loads,
 * then finish the product.
 */
using Quadaria.Models;


namespace Quadaria.Exporters
{
  public class ExportDirector
  {
    public void ConstructExport(Model m, ExportBuilder eb)
    {
      eb.newProduct();

      foreach (Quadaria.Materials.FemMaterial mat in m.materials)
      {
        eb.buildMaterial(mat);
      }
      foreach (Quadaria.CrossSections.CroSec cs in m.crosecs)
      {
        eb.buildCroSec(cs);
      }
      foreach (Quadaria.Nodes.Node n in m.nodes)
      {
        eb.buildVertex(n);
      }
      foreach (Quadaria.Elements.ModelElement e in m.elems)
      {
        eb.buildElement(e, m);
      }
      // Load cases have no objects of their own and are built by index from 0 to numLC minus 1.
      for (int l_num = 0; l_num < m.numLC; ++l_num)
      {
        eb.buildLoadCase(l_num, m);
      }
      foreach (Quadaria.Supports.Support s in m.supports)
      {
        eb.buildSupport(s);
      }
      foreach (Quadaria.Loads.PointLoad l in m.ploads)
      {
        eb.buildPointLoad(l);
      }
      // Elements are visited a second time, after load cases and supports, to emit their loads.
      foreach (Quadaria.Elements.ModelElement e in m.elems)
      {
        eb.buildElementLoad(e, m);
      }
      foreach (Quadaria.Loads.MeshLoad l in m.mloads)
      {
        eb.buildMeshLoad(l);
      }
      eb.finishProduct();
    }
  }
}
