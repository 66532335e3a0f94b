/*
 * Breaks a model into nine outputs: node points, beams, shells, supports, a mixed load list,
 * element lines, shell meshes, cross sections and materials. SolveInstance clones the incoming
 * model and calls fe2model on the clone. It then reads the clone's nodes, elements, supports, load
 * collections, gravity entries and its material and cross-section libraries. Element geometry
 * comes from an ElementGeometryVisitor passed to visitElements, whose result fills the line and
 * mesh lists. The SetDataList indices at the end must follow the order in which
 * RegisterOutputParams registers the outputs.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Quadaria.Utilities;
using Quadaria.Loads;
using Quadaria.Models;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Nodes;
using Quadaria.Supports;
using Quadaria.Materials;
using Quadaria.CrossSections;
using Quadaria.Results;

using Grasshopper.Kernel.Types;
using Quadaria.Models.Deprecated;

namespace Quadaria.Models.Deprecated
{
  public class Component_ModelDissemble_0_OBSOLETE : GH_Component
  {

    public Model structure;

    public Component_ModelDissemble_0_OBSOLETE()
      : base("Disassemble Model depricated! (quadaria)", "Disassemble depr.", "Decomposes a model into its components",
             "Quadaria", "Model")
    {
    }

    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      pManager.AddParameter(new Param_Model(), "Model", "Model", "Model to be disassembled",
        GH_ParamAccess.item);
    }

    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.Register_PointParam("Point", "Pt", "Nodes of the model");
      pManager.RegisterParam(new Param_Element(), "Beam", "Beam", "Beams(s) of the model");
      pManager.RegisterParam(new Param_Element(), "Shell", "Shell", "Shell(s) of the model");
      pManager.RegisterParam(new Supports.Param_Support(), "Support", "Support", "Support of the model");
      // A generic parameter, because this one list carries point, mesh, element and gravity loads
      // together.
      pManager.RegisterParam(new Grasshopper.Kernel.Parameters.Param_GenericObject(),
        "Load", "Load", "Loads of the model");
      pManager.Register_CurveParam("Line", "Line",
        "Only the lines connected to active beams will be output. "
        + "Use this to e.g. extract the result of ESO-calculations.");
      pManager.Register_MeshParam("Mesh", "Mesh", "Meshes of to shells.");
      pManager.RegisterParam(new CrossSections.Param_CrossSection(),
        "Cross section", "CroSec", "Cross sections of the model");
      pManager.RegisterParam(new Materials.Param_FemMaterial(),
        "Material", "Material", "Materials(s) of the model");
    }


    protected override void SolveInstance(IGH_DataAccess DA)
    {
      AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "For this component a newer version is available. Please use that. Outdated Quadaria-components may show strange behavior.");
      List<Point3d> points = new List<Point3d>();
      List<GH_Support> supps = new List<GH_Support>();
      List<IGH_Goo> loads = new List<IGH_Goo>();
      List<GH_Element> beams = new List<GH_Element>();
      List<GH_Element> shells = new List<GH_Element>();
      List<GH_FemMaterial> materialLib = new List<GH_FemMaterial>();
      List<GH_CrossSection> crosecLib = new List<GH_CrossSection>();

      GH_Model gh_mod = null;
      DA.GetData(0, ref gh_mod);
      // No model is connected, so return before any output is set.
      if (gh_mod == null) return;
      // All later calls, including fe2model, act on the object returned by Clone and not on the
      // model held by the input.
      Model structure = (Model)gh_mod.Value.Clone();

      structure.fe2model();

      // Fill point list
      foreach (Node node in structure.nodes)
      {
        points.Add(node.pos);
      }

      // collect geometry representing the model
      var lines = new List<Line>();
      var meshes = new List<Mesh>();
      var bmv = new ElementGeometryVisitor(structure);
      structure.visitElements(bmv);
      // The visitor gathers geometry during visitElements; result then copies it into lines and
      // meshes, which feed outputs 5 and 6.
      bmv.result(lines, meshes);

      foreach (ModelElement m in structure.elems)
      {
        // Beams and shells are told apart by the runtime type of each element's cloned
        // GrassElement; an element that is neither a GrassBeam nor a GrassShell goes into neither
        // list.
        GrassElement grasshopperElement = m.clonedGrassElement();
        if (grasshopperElement is GrassBeam)
          beams.Add(new GH_Element(((grasshopperElement as GrassBeam) as GrassElement)));
        if (grasshopperElement is GrassShell)
          shells.Add(new GH_Element(((grasshopperElement as GrassShell) as GrassElement)));
      }

      foreach (Support supp in structure.supports)
      {
        supps.Add(new GH_Support(supp));
      }

      // Loads are appended in a fixed order: point loads, mesh loads, element loads, then gravity
      // entries.
      foreach (PointLoad load in structure.ploads)
      {
        loads.Add(new GH_Load(load));
      }
      foreach (MeshLoad load in structure.mloads)
      {
        loads.Add(new GH_Load(load));
      }
      foreach (ElementLoad eload in structure.eloads)
      {
        // Only uniformly distributed and pretension element loads are output; any other
        // ElementLoad subtype is skipped.
        UniformlyDistLoad _DistLoad = eload as UniformlyDistLoad;
        if (_DistLoad != null) loads.Add(new GH_Load(_DistLoad));
        else
        {
          PreTensionLoad _PreTensionLoad = eload as PreTensionLoad;
          if (_PreTensionLoad != null) loads.Add(new GH_Load(_PreTensionLoad));
        }
      }

      // at index 0 there is always the default material
      for (int i = 1; i < structure.materials.Count; i++)
      {
        // For example, with three materials in the list, only entries 1 and 2 are output.
        materialLib.Add(new GH_FemMaterial(structure.materials[i]));
      }

      // roll out the cross section library
      foreach (CroSec cs in structure.crosecs)
      {
        // Null cross sections are skipped, while every entry of structure.joints is added to the
        // same cross-section output without that check.
        if (cs != null) crosecLib.Add(new GH_CrossSection(cs));
      }
      foreach (CroSec js in structure.joints)
        crosecLib.Add(new GH_CrossSection(js));

      foreach (var gravEntry in structure.gravities)
      {
        // Each gravity entry adds its Value as one load.
        loads.Add(new GH_Load(gravEntry.Value));
      }

      // Output indices 0 to 8 match the registration order in RegisterOutputParams.
      DA.SetDataList(0, points);
      DA.SetDataList(1, beams);
      DA.SetDataList(2, shells);
      DA.SetDataList(3, supps);
      DA.SetDataList(4, loads);
      DA.SetDataList(5, ToGH.Values(lines));
      DA.SetDataList(6, ToGH.Values(meshes));
      DA.SetDataList(7, crosecLib);
      DA.SetDataList(8, materialLib);
    }


    public override Guid ComponentGuid
    {
      // Grasshopper matches saved instances of this component by this GUID, so it must stay fixed.
      get { return new Guid("{E16D56FC-60FF-4e96-B9DB-8876CF0172B5}"); }
    }

    protected override System.Drawing.Bitmap Internal_Icon_24x24
    {
      get { return Properties.Resources.DecomposeModel; }
    }

    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.hidden; }
    }
  }
}
