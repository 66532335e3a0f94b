/*
 * A Grasshopper component kept only so that older definitions still load. It declares six
 * model-assembly inputs and three outputs, but solving reads no input and sets no output. It only
 * posts an error that points the user to a newer version. Its exposure keeps it off the toolbar,
 * and its fixed GUID lets saved files find it.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;

namespace Quadaria.Models.Deprecated
{
  public class Component_Assemble_2_OBSOLETE : GH_Component
  {
    /// <summary>
    /// Default for the LDist input when nothing is wired to it.
    /// </summary>
    private static double default_limit_dist = 0.005;

    public Component_Assemble_2_OBSOLETE()
      : base("Assemble Model (quadaria)", "Assemble", "Creates a structural model from given entities.", "Quadaria", "Model")
    {
    }

    protected void issueError(string msg)
    {
      AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msg);
    }

    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      pManager.AddPointParameter("Point", "Pt", "Input nodes of the model that may be connected by beams. May contain duplicate points. In case of elements whose nodes are given by coordinates the node to which they connect is then random however.", GH_ParamAccess.list);
      pManager.AddGenericParameter("Shell", "Shell", "Input beams/shells of the model", GH_ParamAccess.list);
      pManager.AddParameter(new Quadaria.Supports.Param_Support(), "Support", "Support", "input supports", GH_ParamAccess.list);
      pManager.AddGenericParameter("Load", "Load", "input loads", GH_ParamAccess.list);
      pManager.AddParameter(new Quadaria.CrossSections.Param_CrossSection(), "Cross section", "CroSec", "Input cross sections of the model", GH_ParamAccess.list);
      pManager.AddNumberParameter("LDist", "LDist", "Limit Distance for coincident points (for point-loads, supports given with coordinates).If negative no tests for coincident points are conducted.", GH_ParamAccess.item, default_limit_dist);
      // All six inputs are optional, so missing data does not stop the solve that reports the
      // outdated-version error.
      Params.Input[0].Optional = true;
      Params.Input[1].Optional = true;
      Params.Input[2].Optional = true;
      Params.Input[3].Optional = true;
      Params.Input[4].Optional = true;
      Params.Input[5].Optional = true;
    }

    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_Model(), "Model", "Model", "Model based on inputs");
      pManager.Register_StringParam("Info", "Info", "information regarding the assembly of the model");
      pManager.Register_DoubleParam("Mass", "Mass", "Mass of structure in [kg]");
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      // The three outputs are left empty on every solve.
      AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "For this component a newer version is available. Please use that. Outdated Quadaria-components may show strange behavior.");
    }

    public override Guid ComponentGuid
    {
      // This identity must stay fixed, or existing files that reference the component will no
      // longer resolve it.
      get { return new Guid("{22B40F10-688F-4345-8E3E-92271E6D5FFB}"); }
    }

    protected override Bitmap Internal_Icon_24x24
    {
      get { return Quadaria.Properties.Resources.FEModul; }
    }

    public override GH_Exposure Exposure
    {
      // Hidden keeps the component out of the toolbar, while placed instances keep working.
      get { return GH_Exposure.hidden; }
    }
  }
}
