/*
 * Grasshopper component that takes one model and splits it into separate outputs: nodes, beams,
 * shells, supports, loads, lines, meshes, cross sections, joints and materials. SolveInstance
 * works on a clone of the input model, calls fe2model on it, and then reads each collection of the
 * clone into its own list. Element geometry comes from an ElementGeometryVisitor, and the other
 * outputs come from direct loops over the model's collections. Every list is written at the end,
 * at the output index that matches the order in RegisterOutputParams.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Grasshopper.Kernel;
using Quadaria.Utilities;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Quadaria.Loads;
using Quadaria.Models;
using Quadaria.Supports;
using Quadaria.CrossSections;
using Quadaria.Results;
using Quadaria.Elements;

namespace Quadaria.Models.Deprecated
{
    /// <summary>
    /// Has one model input and eleven outputs, with indices 0 to 10.
    /// </summary>
    public class Component_DissembleModel_2_OBSOLETE : GH_Component
  {
    public Model structure;
    
    /// <summary>
    /// Initializes a new instance of the Component_DissembleModel class.
    /// </summary>
    public Component_DissembleModel_2_OBSOLETE()
      : base("Disassemble Model (quadaria)", "Disassemble",
          "Decomposes a model into its components",
          "Quadaria", "Model")
    {
    }

    /// <summary>
    /// Registers all the input parameters for this component.
    /// </summary>
    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      // The only input is index 0, read as a single item in SolveInstance.
      pManager.AddParameter(new Param_Model(), "Model",
        "Model", "Model to be disassembled", GH_ParamAccess.item);
    }

    /// <summary>
    /// Registers all the output parameters for this component.
    /// </summary>
    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      // The order of these registrations sets the output indices used by the SetData calls at the
      // end of SolveInstance, so any reordering here must be made there too.
      pManager.RegisterParam(new Param_Model(), "Model",
        "Model", "Model which was disassembled");
      pManager.Register_PointParam("Point", "Pt",
        "Nodes of the model");
      pManager.RegisterParam(new Elements.Param_Element(), "Beam",
        "Beam", "Beams(s) of the model");
      pManager.RegisterParam(new Elements.Param_Element(), "Shell",
      "Shell", "Shell(s) of the model");
      pManager.RegisterParam(new Supports.Param_Support(), "Support",
        "Support", "Support of the model");
      // A generic object parameter, because point, mesh, element and gravity loads all go into one
      // shared list.
      pManager.RegisterParam(new Grasshopper.Kernel.Parameters.Param_GenericObject(),
        "Load", "Load", "Loads of the model");
      pManager.Register_LineParam("Line", "Line",
        "Only the line connected to active beams will be output. Use this to e.g. extract the result of ESO-calculations.");
      pManager.Register_MeshParam("Mesh", "Mesh",
        "Meshes of to shells.");
      pManager.RegisterParam(new CrossSections.Param_CrossSection(),
        "Cross section", "CroSec", "Cross sections of the model");
      pManager.RegisterParam(new CrossSections.Param_CrossSection(),
        "Joint", "Joint", "Joints of the model");
      pManager.RegisterParam(new Materials.Param_FemMaterial(), "Material",
        "Material", "Materials(s) of the model");

    }

    /// <summary>
    /// This is the method that actually does the work.
    /// </summary>
    /// <param name="DA">The DA object can be used to retrieve data from input parameters and 
    /// to store data in output parameters.</param>
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      List<Point3d> nodes = new List<Point3d>();
      List<Supports.GH_Support> supports = new List<Quadaria.Supports.GH_Support>();
      List<IGH_Goo> loads = new List<IGH_Goo>();
      List<Elements.GH_Element> beams = new List<Quadaria.Elements.GH_Element>();
      List<Elements.GH_Element> shells = new List<Quadaria.Elements.GH_Element>();
      List<Materials.GH_FemMaterial> materials = new List<Quadaria.Materials.GH_FemMaterial>();
      List<CrossSections.GH_CrossSection> crosecs = new List<Quadaria.CrossSections.GH_CrossSection>();
      List<CrossSections.GH_CrossSection> joints = new List<Quadaria.CrossSections.GH_CrossSection>();

      GH_Model ghmodel = null;
      // Leaves all outputs unset when the input has no data or holds null.
      if (!DA.GetData(0, ref ghmodel)) return;
      if (ghmodel == null) return;
      // All later reads and the model output use the object returned by Clone, not the incoming
      // Value.
      Model model = (Model)ghmodel.Value.Clone();
      // Called before nodes and elements are read, so every output reflects the model's state
      // after this call.
      model.fe2model();
      foreach (Quadaria.Nodes.Node n in model.nodes)
      {
        nodes.Add(n.pos);
      }

      List<Line> l_results = new List<Line>();
      List<Mesh> m_results = new List<Mesh>();
      // The visitor walks every element of the model and then fills the line list and the mesh
      // list in result.
      ElementGeometryVisitor geoVisitor = new ElementGeometryVisitor(model);
      model.visitElements(geoVisitor);
      geoVisitor.result(l_results, m_results);


      foreach (ModelElement me in model.elems)
      {
        // Each element is turned into a grass element and sorted by its runtime type; an element
        // that is neither a GrassBeam nor a GrassShell goes to no output.
        GrassElement clonedGrassEl = me.clonedGrassElement();
        if (clonedGrassEl is Quadaria.Elements.GrassBeam)
          beams.Add(new Elements.GH_Element(clonedGrassEl as Quadaria.Elements.GrassBeam));
        if (clonedGrassEl is Quadaria.Elements.GrassShell)
          shells.Add(new Elements.GH_Element(clonedGrassEl as Quadaria.Elements.GrassShell));
      }
      foreach (Support s in model.supports)
      {
        supports.Add(new Supports.GH_Support(s));
      }
      foreach (var pl in model.ploads)
      {
        // Point loads that report generated() are left out; element loads are filtered the same
        // way, while mesh loads are all kept.
        if (pl.generated()) continue;
        loads.Add(new GH_Load(pl));
      }
      foreach (var ml in model.mloads)
      {
        loads.Add(new GH_Load(ml));
      }
      foreach (var el in model.eloads)
      {
        if (el.generated()) continue;
        loads.Add(new GH_Load(el));
      }
      // Starts at index 1, so the material at index 0 is never output.
      for (int i = 1; i < model.materials.Count; ++i)
      {
        materials.Add(new Materials.GH_FemMaterial(model.materials[i]));
      }
      foreach (CroSec cr in model.crosecs)
      {
        // Null entries in the cross section and joint lists are skipped, so output positions may
        // not match model indices.
        if (cr == null) continue;
        crosecs.Add(new CrossSections.GH_CrossSection(cr));
      }
      foreach (CroSec jo in model.joints)
      {
        if (jo == null) continue;
        joints.Add(new CrossSections.GH_CrossSection(jo));
      }
      // Adds one load per gravity entry, using each entry's Value, so gravity loads come after all
      // other loads in the Load output.
      foreach (var p in model.gravities)
      {
        loads.Add(new GH_Load(p.Value));
      }

      DA.SetData(0, model);
      DA.SetDataList(1, nodes);
      DA.SetDataList(2, beams);
      DA.SetDataList(3, shells);
      DA.SetDataList(4, supports);
      DA.SetDataList(5, loads);
      // The lines and meshes from the visitor are converted with ToGH.Values before they are
      // output.
      DA.SetDataList(6, Quadaria.Utilities.ToGH.Values(l_results));
      DA.SetDataList(7, Quadaria.Utilities.ToGH.Values(m_results));
      DA.SetDataList(8, crosecs);
      DA.SetDataList(9, joints);
      DA.SetDataList(10, materials);
    }

    /// <summary>
    /// Provides an Icon for every component that will be visible in the User Interface.
    /// Icons need to be 24x24 pixels.
    /// </summary>
    protected override System.Drawing.Bitmap Icon
    {
      get
      {
        return Properties.Resources.DecomposeModel;
      }
    }

    /// <summary>
    /// Gets the unique ID for this component. Do not change this ID after release.
    /// </summary>
    public override Guid ComponentGuid
    {
      get { return new Guid("{A26AC156-61EA-4D56-BC57-1D159769905E}"); }
    }
    public override GH_Exposure Exposure
    {
        // Hidden exposure keeps the component out of the toolbar panels.
        get { return GH_Exposure.hidden; }
    }
  }
}
