/*
 * Keeps a retired cross-section optimization component registered in Grasshopper without doing any
 * optimization. It declares seven inputs and three outputs, with four of the inputs optional. Its
 * solve step only posts an error message. It never writes to any output, so downstream parameters
 * receive no model, info or mass.
 */
using System;
using System.Collections.Concurrent;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.Elements;
using Quadaria.GHopper.Models;
using Quadaria.Loads;
using Quadaria.Materials;
using Quadaria.Algorithms;
using Quadaria.Utilities;
using Quadaria.CrossSections;
using Quadaria.Supports;
using Quadaria.Algorithms.Opti;
using Quadaria.Algorithms.Opti.Bfgs;
using Quadaria.Algorithms.ResultToExchangeFormat;
using Quadaria.Diagnostics;
using Quadaria.Results;
using Quadaria.Utilities.MatrixUtil;
using Rhino.Geometry;
using static Quadaria.Algorithms.Opti.Stress.StressOpti;

namespace Quadaria.Algorithms.Deprecated
{
  public class OptiCroSec_Depr_0_OBSOLETE : GH_Component
  {
    /// <summary>
    /// These static defaults are passed into the registration calls as default values for the
    /// optional iteration, beam id and elastic-design inputs.
    /// </summary>
    private static string default_beamId = "";
    private static int default_max_iter = 5;
    private static bool default_elast_design = true;


    public OptiCroSec_Depr_0_OBSOLETE()
      : base("Optimize Cross Section  Deprecated! (quadaria)", "OptiCroSec Depr.!",
          "Optimize cross sections of beams in the model",
          "Quadaria", "Algorithms")
    {}


    /// <summary>
    /// Grasshopper uses this fixed GUID to match saved component instances to this class when a
    /// definition is loaded. Changing it would stop existing documents from finding the component.
    /// </summary>
    public override Guid ComponentGuid
    { get { return new Guid("{274D4CDF-F859-4C3D-BF99-7DAF533944B1}"); } }

    /// <summary>
    /// Hidden exposure keeps the component off the toolbar. Instances already placed in documents
    /// still load.
    /// </summary>
    public override GH_Exposure Exposure
    { get { return GH_Exposure.hidden; } }

    protected override System.Drawing.Bitmap Internal_Icon_24x24
    { get { return Properties.Resources.QuadariaIcon_OptimizeCrossSection; } }

    protected override void RegisterInputParams(
      GH_Component.GH_InputParamManager pManager)
    {
      pManager.AddParameter(new Models.Param_Model(),
        "Model", "Model",
        "input model for which to calculate deflections",
        GH_ParamAccess.list);

      pManager.AddIntegerParameter(
        "Iterations", "Iter",
        "number of iterations to be used for the cross section optimization.",
        GH_ParamAccess.list, default_max_iter);
      // Params.Input indices are positional and must follow the registration order above.
      // Inserting a parameter earlier would shift every later index used in these Optional calls.
      Params.Input[1].Optional = true;

      pManager.AddIntegerParameter(
        "Indexes of beams to be optimized",
        "Ind",
        "indexes of beams that take part in the cross section optimization. By default the whole structure is included.",
        GH_ParamAccess.list);
      Params.Input[2].Optional = true;

      pManager.AddTextParameter("Beam Id", "Beam Id", "identifier of beams that take part in cross section design. By default the whole structure is included.", 
        GH_ParamAccess.list, default_beamId);
      Params.Input[3].Optional = true;

      pManager.AddParameter(new CrossSections.Param_CrossSection(),
        "Cross section", "CroSec",
        "Input list of cross sections for the optimization.\nMake sure that the weaker profiles come first in the list.\nSearch for sufficient cross section starts at the beginning of the list and ends as soon as a sufficient cross section is found.",
        GH_ParamAccess.list);

      pManager.AddParameter(new Materials.Param_FemMaterial(),
        "Material", "Mat",
        "new Material of beam if present.",
        GH_ParamAccess.item);
      // Index 5 is the material input. The cross-section list at index 4 is never marked optional,
      // so it stays required.
      Params.Input[5].Optional = true;

      pManager.AddBooleanParameter("Elastic design of cross sections", "elast?", 
        "true: elastic cross section design; false: plastic cross section design. Default: true.",
        GH_ParamAccess.item, default_elast_design);
      Params.Input[6].Optional = true;

    }
    /// <summary>
    /// Registers all the output parameters for this component.
    /// </summary>
    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Models.Param_Model(),
        "model with optimized cross sections", "Model",
        "Model with optimized cross sections");

      pManager.Register_StringParam("Info", "Info",
        "information regarding the cross section design process");

      pManager.Register_DoubleParam("Mass", "Mass",
        "Mass of structure in [kg]");
    }


    /// <summary>
    /// Reports that a newer version of this component is available.
    /// </summary>
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      // An error-level message marks the component as failed. No DA.SetData call follows, so all
      // three outputs stay empty.
      AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "For this component a newer version is available. Please use that. Outdated Quadaria-components may show strange behavior.");
    }
  }
}
