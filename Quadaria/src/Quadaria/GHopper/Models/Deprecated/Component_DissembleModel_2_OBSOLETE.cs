/*
 * A hidden Grasshopper component that splits one model into eleven outputs: the model itself, node
 * positions, beams, shells, supports, loads, lines, meshes, cross sections, joints and materials.
 * SolveInstance reads the single input, clones it and calls fe2model on the clone. It then fills
 * one list per category and writes the lists to outputs in the order RegisterOutputParams declares
 * them.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Elements;
using System;
using System.Drawing;

namespace Quadaria.GHopper.Models.Deprecated
{
  public class Component_DissembleModel_2_OBSOLETE : GH_Component
  {
    public Quadaria.Models.Model structure;

    public Component_DissembleModel_2_OBSOLETE()
      : base("Disassemble Model (Quadaria3D)", "Disassemble", "Decomposes a model into its components", Quadaria.GHopper.Utilities.CategoryName.name(), Quadaria.GHopper.Utilities.SubCategoryName.model())
    {
    }

    public override Guid ComponentGuid
    {
      get
      {
        // Saved Grasshopper definitions locate this component by this Guid, so it has to stay
        // fixed.
        return new Guid("{A26AC156-61EA-4D56-BC57-1D159769905E}");
      }
    }

    public override GH_Exposure Exposure
    {
      get
      {
        // Hidden exposure keeps the component off the toolbar, while definitions that already
        // contain it still load.
        return GH_Exposure.hidden;
      }
    }

    protected override Bitmap Icon
    {
      get
      {
        return Quadaria.Properties.Resources.DecomposeModel;
      }
    }

    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      pManager.AddParameter(new Param_Model(), "Model", "Model", "Model to be disassembled", GH_ParamAccess.item);
    }

    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      // SolveInstance writes outputs by index, 0 to 10, following this registration order, so
      // reordering or inserting a parameter here means renumbering the SetData calls too.
      pManager.RegisterParam(new Param_Model(), "Model", "Model", "Model which was disassembled");
      pManager.Register_PointParam("Point", "Pt", "Nodes of the model");
      pManager.RegisterParam(new Param_Element(), "Beam", "Beam", "Beams(s) of the model");
      pManager.RegisterParam(new Param_Element(), "Shell", "Shell", "Shell(s) of the model");
      pManager.RegisterParam(new Quadaria.GHopper.Supports.Param_Support(), "Support", "Support", "Support of the model");
      pManager.RegisterParam(new Grasshopper.Kernel.Parameters.Param_GenericObject(), "Load", "Load", "Loads of the model");
      pManager.Register_LineParam("Line", "Line", "Only the line connected to active beams will be output. Use this to e.g. extract the result of ESO-calculations.");
      pManager.Register_MeshParam("Mesh", "Mesh", "Meshes of to shells.");
      pManager.RegisterParam(new Quadaria.GHopper.CrossSections.Param_CrossSection(), "Cross section", "CroSec", "Cross sections of the model");
      pManager.RegisterParam(new Quadaria.GHopper.Joints.Param_Joint(), "Joint", "Joint", "Joints of the model");
      pManager.RegisterParam(new Quadaria.GHopper.Materials.Param_FemMaterial(), "Material", "Material", "Materials(s) of the model");
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      var nodes = new System.Collections.Generic.List<Quadaria.Geometry.Point3>();
      var supports = new System.Collections.Generic.List<Quadaria.GHopper.Supports.GH_Support>();
      var loads = new System.Collections.Generic.List<IGH_Goo>();
      var beams = new System.Collections.Generic.List<GH_Element>();
      var shells = new System.Collections.Generic.List<GH_Element>();
      var materials = new System.Collections.Generic.List<Quadaria.GHopper.Materials.GH_FemMaterial>();
      var crosses = new System.Collections.Generic.List<Quadaria.GHopper.CrossSections.GH_CrossSection>();
      var joints = new System.Collections.Generic.List<Quadaria.GHopper.Joints.GH_Joint>();
      GH_Model ghModel = null;
      // The input is registered with item access, so one model is read per solve.
      DA.GetData<GH_Model>(0, ref ghModel);
      // With no model, the method returns before any output is set.
      if (ghModel == null)
        return;
      // fe2model and every later step act on the clone returned by Clone, not on ghModel.Value,
      // and output 0 returns this clone.
      Quadaria.Models.Model model = ghModel.Value.Clone();
      model.fe2model();
      foreach (Quadaria.Nodes.Node node in model.nodes)
        nodes.Add(node.pos);
      var lines = new System.Collections.Generic.List<Quadaria.Geometry.Line3>();
      var meshes = new System.Collections.Generic.List<Quadaria.Geometry.IMesh>();
      // The visitor is built over the clone after fe2model. result fills lines and meshes, which
      // become outputs 6 and 7.
      var geometryVisitor = new Quadaria.Results.ElementGeometryVisitor(model, 0);
      geometryVisitor.VisitElements((System.Collections.Generic.List<string>) null);
      geometryVisitor.result(lines, meshes);
      foreach (Quadaria.Elements.ModelElement elem in model.elems)
      {
        // An element whose cloned builder is neither BuilderBeam nor BuilderShell appears in
        // neither the beam nor the shell output.
        Quadaria.Elements.BuilderElement builderElement = elem.clonedBuilderElement();
        if (builderElement is Quadaria.Elements.BuilderBeam)
          beams.Add(new GH_Element(builderElement as Quadaria.Elements.BuilderBeam));
        if (builderElement is Quadaria.Elements.BuilderShell)
          shells.Add(new GH_Element(builderElement as Quadaria.Elements.BuilderShell));
      }
      foreach (Quadaria.Supports.Support support in model.supports)
        supports.Add(new Quadaria.GHopper.Supports.GH_Support(support));
      foreach (Quadaria.Loads.PointLoad pload in model.ploads)
      {
        // Point loads for which generated() is true are skipped. Mesh loads below have no such
        // check.
        if (!pload.generated())
          loads.Add(new Quadaria.GHopper.Loads.GH_Load(pload));
      }
      foreach (Quadaria.Loads.MeshLoad mload in model.mloads)
        loads.Add(new Quadaria.GHopper.Loads.GH_Load(mload));
      foreach (Quadaria.Loads.ElementLoad eload in model.eloads)
      {
        if (!eload.generated())
          loads.Add(new Quadaria.GHopper.Loads.GH_Load(eload));
      }
      // The loop starts at 1, so materials[0] is never output. With Count 3, only entries 1 and 2
      // reach the material output.
      for (int index = 1; index < model.materials.Count; ++index)
        materials.Add(new Quadaria.GHopper.Materials.GH_FemMaterial(model.materials[index]));
      foreach (Quadaria.CrossSections.CroSec crosec in model.crosecs)
      {
        // Null entries in crosecs are skipped, so the output can be shorter than the model's list.
        if (crosec != null)
          crosses.Add(new Quadaria.GHopper.CrossSections.GH_CrossSection(crosec));
      }
      foreach (Quadaria.Joints.Joint joint in model.joints)
      {
        // Null joints are skipped in the same way.
        if (joint != null)
          joints.Add(new Quadaria.GHopper.Joints.GH_Joint(joint));
      }
      // Only the dictionary values are used; their string keys are dropped. Gravity loads come
      // last in the load output, after point, mesh and element loads.
      foreach (System.Collections.Generic.KeyValuePair<string, Quadaria.Loads.GravityLoad> gravity in model.gravities)
        loads.Add(new Quadaria.GHopper.Loads.GH_Load(gravity.Value));
      DA.SetData(0, model);
      DA.SetDataList(1, nodes);
      DA.SetDataList(2, beams);
      DA.SetDataList(3, shells);
      DA.SetDataList(4, supports);
      DA.SetDataList(5, loads);
      // ToGH.Values converts the Line3 and IMesh lists into values for the line and mesh outputs.
      DA.SetDataList(6, Quadaria.GHopper.Utilities.ToGH.Values(lines));
      DA.SetDataList(7, Quadaria.GHopper.Utilities.ToGH.Values(meshes));
      DA.SetDataList(8, crosses);
      DA.SetDataList(9, joints);
      DA.SetDataList(10, materials);
    }
  }
}
