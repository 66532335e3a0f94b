/*
 * Grasshopper component that takes a model and splits a copy of it into separate outputs: node
 * positions, beams, shells, supports, loads, element lines and meshes, cross sections, materials
 * and joints. SolveInstance clones the input and calls fe2model on the copy. It then walks each of
 * the model's collections, wraps every item in its Grasshopper goo type and collects it in a list.
 * The lists are written to the outputs by index, so the order in RegisterOutputParams and the
 * SetData indices must stay aligned.
 */
namespace Quadaria.Models.GUI
{
  using System;
  using System.Collections.Generic;
  using Rhino.Geometry;
  using Quadaria.Results;
  using Quadaria.Utilities;
  using Quadaria.Loads;
  using Grasshopper.Kernel;
  using Grasshopper.Kernel.Parameters;
  using Grasshopper.Kernel.Types;
  using Quadaria.Nodes;
  using Quadaria.Elements;
  using Quadaria.Supports.GUI;
  using Quadaria.Supports;
  using Quadaria.CrossSections;
  using Quadaria.Materials;

  public class Component_DissembleModel: GH_Component
  {
    public Model structure;

    /// <summary>
    /// Initializes a new instance of the Component_DissembleModel class.
    /// </summary>
    public Component_DissembleModel()
      : base
      ("Disassemble Model (quadaria)",
       "Disassemble",
       "Decomposes a model into its components",
       "Quadaria",
       "Model")
    {
      // Hidden turns off the component's viewport preview by default.
      Hidden = true;
    }

    /// <summary>
    /// Registers all the input parameters for this component.
    /// </summary>
    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddParameter(new Param_Model(),
                            "Model",
                            "Model",
                            "Model to be disassembled",
                            GH_ParamAccess.item);
    }

    /// <summary>
    /// Registers all the output parameters for this component.
    /// </summary>
    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      // Output indices follow this registration order, 0 to 10, and SolveInstance writes to them
      // by number.
      pManager.RegisterParam(new Param_Model(),
                             "Model",
                             "Model",
                             "Model which was disassembled");
      pManager.Register_PointParam("Point", "Pt", "Nodes of the model");
      pManager.RegisterParam(new Param_Element(),
                             "Beam",
                             "Beam",
                             "Beams(s) of the model");
      pManager.RegisterParam(new Param_Element(),
                             "Shell",
                             "Shell",
                             "Shell(s) of the model");
      pManager.RegisterParam(new Param_Support(),
                             "Support",
                             "Support",
                             "Support of the model");
      pManager.RegisterParam(new Param_GenericObject(),
                             "Load",
                             "Load",
                             "Loads of the model");
      pManager.Register_LineParam("Line",
                                  "Line",
                                  "Only the line connected to active " +
                                  "beams will be output. Use this to e.g. " +
                                  "extract the result of ESO-calculations.");
      pManager.Register_MeshParam("Mesh",
                                  "Mesh",
                                  "Meshes of to shells.");
      pManager.RegisterParam(new Param_CrossSection(),
                             "Cross section",
                             "CroSec",
                             "Cross sections of the model");
			pManager.RegisterParam(new Param_FemMaterial(),
                             "Material",
                             "Material",
                             "Materials(s) of the model");
			// Joints are held as CroSec objects in the model, so they use the cross-section
			// parameter type.
			pManager.RegisterParam(new Param_CrossSection(),
                             "Joint",
                             "Joint",
                             "Joints of the model");
    }
    #region convert

    /// <summary>
    /// This function is where all the magic happens.
    /// </summary>
    protected override void SolveInstance(IGH_DataAccess DA)
    {

      List<Point3d> nodes = new List<Point3d>();
      List<GH_Support> supports = new List<GH_Support>();
      List<IGH_Goo> loads = new List<IGH_Goo>();
      List<GH_Element> beams = new List<GH_Element>();
      List<GH_Element> shells = new List<GH_Element>();
      List<GH_FemMaterial> materials = new List<GH_FemMaterial>();
      List<GH_CrossSection> crosecs = new List<GH_CrossSection>();
			List<GH_CrossSection> joints = new List<GH_CrossSection>();

			GH_Model gh_model = null;
      // Nothing is output when the input is missing or null.
      if (!DA.GetData(0, ref gh_model)) return;
      if (null == gh_model) return;
      // Working on a clone keeps fe2model and the later element cloning away from the model held
      // upstream.
      Model model = (Model)gh_model.Value.Clone();
			model.fe2model();

			foreach (Node n in model.nodes)
			{
        nodes.Add(n.pos);
      }

      List<Line> lines = new List<Line>();
      List<Mesh> meshes = new List<Mesh>();

      // The visitor gathers lines and meshes for each element and hands them over through
      // result().
      ElementGeometryVisitor egv = new ElementGeometryVisitor(model);
      model.visitElements(egv);
      egv.result(lines, meshes);

      foreach (ModelElement me in model.elems)
      {
        // Each element is cloned before wrapping; an element that is neither a beam nor a shell
        // appears in neither output.
        GrassElement ge = me.clonedGrassElement();
        if (ge is GrassBeam)
          beams.Add(new GH_Element((GrassElement)(ge as GrassBeam)));
        if (ge is GrassShell)
          shells.Add(new GH_Element((GrassElement)(ge as GrassShell)));
      }

			foreach (Quadaria.Supports.Support s in model.supports)
			{
        supports.Add(new GH_Support(s));
      }
 
			foreach (Quadaria.Loads.PointLoad l in model.ploads)
			{
        // Point and element loads flagged as generated are skipped, while every mesh load is
        // passed through.
        if (l.generated()) continue;
        loads.Add(new GH_Load(l));
      }

      foreach (Quadaria.Loads.MeshLoad l in model.mloads)
      {
        loads.Add(new GH_Load(l));
      }

      foreach (Quadaria.Loads.ElementLoad l in model.eloads)
			{
        if (l.generated()) continue;
        loads.Add(new GH_Load(l));
      }

      // The loop starts at 1, so the material at index 0 is not output.
      for (int i = 1; i < model.materials.Count; i++)
      {
        materials.Add(new GH_FemMaterial(model.materials[i]));
      }

			foreach (Quadaria.CrossSections.CroSec cs in model.crosecs)
			{
        // Null slots in the cross-section and joint lists are skipped.
        if (cs == null)
          continue;
        crosecs.Add(new GH_CrossSection(cs));
      }

			foreach (var gravity in model.gravities)
			{
        // Gravity entries are key and value pairs; only the value is wrapped, and it joins the
        // same load output as the other loads.
        loads.Add(new GH_Load(gravity.Value));
      }

			foreach (Quadaria.CrossSections.CroSec joint in model.joints)
			{
        if (joint == null)
          continue;
        joints.Add(new GH_CrossSection(joint));
      }

      // The cloned model, not the input, goes to output 0.
      DA.SetData(0, model);
      DA.SetDataList(1, nodes);
      DA.SetDataList(2, beams);
      DA.SetDataList(3, shells);
      DA.SetDataList(4, supports);
      DA.SetDataList(5, loads);
      // Lines and meshes are converted to Grasshopper goo before output.
      DA.SetDataList(6, ToGH.Values(lines));
      DA.SetDataList(7, ToGH.Values(meshes));
      DA.SetDataList(8, crosecs);
      DA.SetDataList(9, materials);
      DA.SetDataList(10, joints);
        
    }

    /// <summary>
    /// Provides an Icon for every component that will be visible in the User
    /// Interface.
    /// Icons need to be 24x24 pixels.
    /// </summary>
    protected override System.Drawing.Bitmap Icon
    {
      get { return Properties.Resources.DecomposeModel; }
    }

    /// <summary>
    /// Each component must have a unique Guid to identify it.
    /// It is vital this Guid doesn't change otherwise old ghx files
    /// that use the old ID will partially fail during loading.
    /// </summary>
    public override Guid ComponentGuid
    {
      get { return new Guid("{2CAB506B-C3CA-4DA0-A5FE-6579603E43A7}"); }
    }

    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.primary; }
    }


    #endregion convert
  }
}
