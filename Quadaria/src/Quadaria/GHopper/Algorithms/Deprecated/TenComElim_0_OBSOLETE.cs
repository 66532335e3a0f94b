/*
 * Keeps a tension/compression eliminator component loadable in saved definitions while doing no
 * analysis. Its six inputs and four outputs are still registered. SolveInstance, however, reads
 * none of them, sets no output, and only posts an error directing the user to a newer version.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Grasshopper.Kernel;
using GH_IO.Serialization;
using Grasshopper.Kernel.Types;
using Quadaria.Algorithms;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Models;
using Quadaria.Utilities;
using Quadaria.Licenses;
using Quadaria.Geometry;
using GH_IO.Types;
using Rhino.Geometry;
using Quadaria.Elements;
using Quadaria.CrossSections;
using System.Drawing;
using Rhino;

namespace Quadaria.GHopper.Algorithms.Deprecated
{
  public class TenComElim_0_OBSOLETE : GH_Component
  {
    public TenComElim_0_OBSOLETE()
      : base("Tension/Compression Eliminator Deprecated!",
            "TenComElim Depr.!",
            "Deprecated: Removes elements under axial tension or compression. " +
            "By default compression members will be removed.",
            CategoryName.name(),
            SubCategoryName.algorithms())
    { }

    /// <summary>
    /// Both defaults are used only when the inputs are registered. No code in this class reads them
    /// afterwards.
    /// </summary>
    private static string default_beamId = string.Empty;
    private static int default_max_iter = 20;

    public override Guid ComponentGuid
    {
      // Saved definitions locate the component by this value, so it must stay unchanged for those
      // files to resolve it.
      get { return new Guid("{aea352ea-25b8-4131-b06b-bc42f0a0a914}"); }
    }

    public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
    /// <summary>
    /// Supplies the 24-pixel icon through this override rather than the Icon property used by the
    /// other components.
    /// </summary>
    protected override System.Drawing.Bitmap Internal_Icon_24x24
    {
      get { return Properties.Resources.RemoveByNormalForce; }
    }

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      // The model input uses list access, while the other components take a single model.
      pManager.AddParameter(new Param_Model(), "Model", "Model",
        "input model", GH_ParamAccess.list);
      pManager.AddIntegerParameter("Iterations", "maxIter",
        "Maximum number of iterations", GH_ParamAccess.list, default_max_iter);
      pManager.AddIntegerParameter("Indexes of active elements", "Inds",
        "List of indexes of elements that take part in the process. " +
        "By default the whole structure is included.",
        GH_ParamAccess.list);
      pManager.AddTextParameter("Beam Ids", "Beam Ids",
        "List of identifier of beams that take part in the ESO. " +
        "By default the whole structure is included.",
        GH_ParamAccess.list, default_beamId);
      // The load case index defaults to 0, the first case, as the description states.
      pManager.AddIntegerParameter("Load case to consider", "LC",
        "Index of load case to consider. Indexing starts from 0.",
        GH_ParamAccess.list, 0);
      pManager.AddBooleanParameter("Make structure consist of compression elements",
        "Compr",
        "True (default) if compression members shall survive.",
        GH_ParamAccess.item, true);
      // Only the model input is required. The other five inputs may be left unconnected.
      Params.Input[1].Optional = true;
      Params.Input[2].Optional = true;
      Params.Input[3].Optional = true;
      Params.Input[4].Optional = true;
      Params.Input[5].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      // The output descriptions name meters for displacement, but no conversion or value ever
      // reaches these slots.
      pManager.Register_DoubleParam("maximum displacement", "max.disp",
        "maximum displacement [m] of the model after process.");
      pManager.RegisterParam(new Param_Model(), "optimized model", "Model",
        "Model after process");
      pManager.Register_StringParam("Info to process", "Info",
        "Statistics about design process");
      pManager.Register_BooleanParam("element is active",
        "is active",
        "List of boolean values corresponding to each element in the "
        + "model. True if the element is active.");
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      // No solver is called, so every output stays empty whatever the inputs hold.
      this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "For this component a newer version is available. Please use that. What you see is a dummy-component that does not produce any output.");
    }
  }
}
