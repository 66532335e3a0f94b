/*
 * Drives an export builder through a model in one fixed sequence: new product, materials, distinct
 * cross sections, nodes, elements, load cases, supports, point loads, point displacements, element
 * loads, mesh loads, then finish. The obsolete overload and the generic overload follow the same
 * sequence for the two builder types. Because the order is fixed, a builder receives nodes and
 * cross sections before elements, and load cases before any loads.
 */
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Loads;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Supports;
using System;
using System.Collections.Generic;

namespace Quadaria.Exporters
{
  public class ExportDirector
  {
    [Obsolete]
    public void ConstructExport(Model m, ExportBuilder eb)
    {
      // Produkt
      eb.newProduct();

      // Materialien
      int i = 0;
      foreach (FemMaterial mat in m.materials)
        eb.buildMaterial(mat, i++);

      // Querschnitte
      var buildCroSec = new Dictionary<CroSec, bool>();
      foreach (ModelElement e in m.elems)
        if (!buildCroSec.ContainsKey(e.crosec))
        {
          eb.buildCroSec(e.crosec);
          buildCroSec[e.crosec] = true;
        }

      // Knoten
      foreach (Nodes.Node v in m.nodes)
        eb.buildVertex(v);

      // Elemente
      foreach (ModelElement e in m.elems)
        eb.buildElement(e, m);

      // Lastfäll
      for (int j = 0; j < m.lcCombinationCollection.NumberOfLoadCases; j++)
        eb.buildLoadCase(j, m);

      foreach (Support s in m.supports)
        eb.buildSupport(s);

      foreach (PointLoad p in m.ploads)
        eb.buildPointLoad(p);

      foreach (PointDisplacement p in m.pointDisplacements)
        eb.buildPointDisplacement(p);

      // ein Aufruf für jedes Element
      foreach (ModelElement el in m.elems)
        eb.buildElementLoad(el, m);

      // Membranlasten
      foreach (MeshLoad ml in m.mloads)
        eb.buildMeshLoad(ml);

      eb.finishProduct();
    }

    public void ConstructExport<T>(Model model, ExportBuilder<T> exportBuilder)
    {
      exportBuilder.NewProduct();

      // Material indices follow enumeration order starting at 0; for example, the third material
      // gets index 2.
      int i = 0;
      foreach (FemMaterial material in model.materials)
        exportBuilder.BuildMaterial(material, i++);

      // The keys record which cross sections were already emitted, so a section shared by many
      // elements is built once, in order of first use.
      var buildCroSec = new Dictionary<CroSec, bool>();
      foreach (var element in model.elems)
      {
        if (!buildCroSec.ContainsKey(element.crosec))
        {
          exportBuilder.BuildCroSec(element.crosec);
          buildCroSec[element.crosec] = true;
        }
      }

      foreach (var node in model.nodes)
        exportBuilder.BuildVertex(node);

      foreach (var element in model.elems)
        exportBuilder.BuildElement(element, model);

      // Load cases are passed by index, from 0 to NumberOfLoadCases minus one, together with the
      // whole model.
      for (int lcIndex = 0; lcIndex < model.lcCombinationCollection.NumberOfLoadCases; lcIndex++)
        exportBuilder.BuildLoadCase(lcIndex, model);

      foreach (var support in model.supports)
        exportBuilder.BuildSupport(support);

      foreach (var pointLoad in model.ploads)
        exportBuilder.BuildPointLoad(pointLoad);

      foreach (var pointDisplacement in model.pointDisplacements)
        exportBuilder.BuildPointDisplacement(pointDisplacement);

      // Element loads are requested once per element together with the model, after every load
      // case has been built.
      foreach (var element in model.elems)
        exportBuilder.BuildElementLoad(element, model);

      foreach (var meshLoad in model.mloads)
        exportBuilder.BuildMeshLoad(meshLoad);

      exportBuilder.FinishProduct();
    }
  }
}
