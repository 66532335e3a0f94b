/*
 * Grasshopper component that passes five things to Component_TenComEliminator.solve: a model, an
 * iteration limit, a selection of beam identifiers, one load case index and a flag choosing
 * whether compression or tension members survive. It then outputs the maximum displacement, the
 * resulting model and one active flag per element. The code first checks required input 0, then
 * the license, then the model's readiness for calculation, and only after that reads the optional
 * inputs. Any failure before or inside the solver call leaves the outputs empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.Geometry;
using Quadaria.Utilities;
using Quadaria.Loads;
using Quadaria.Models;
using Quadaria.Elements;
using Quadaria.Supports;
using Quadaria.Results;
using Quadaria.GHopper.Models;
using Quadaria.Algorithms;
using Quadaria.Materials;
using Quadaria.Support;
using Quadaria.GHopper.Support;
using System.Linq;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Elements;


namespace Quadaria.Algorithms.GUI
{
  public class Component_TenComElim_GUI : GH_Component
  {
    #region Name and Ribbon Layout
    // Initializes a new instance of the TenComElim_GUI class.
    public Component_TenComElim_GUI()
      : base("Tension/Compression Eliminator", "TenComElim",
          "Removes elements under axial tension or compression. By default compression " +
          "members will be removed.",
          "Quadaria", "Algorithms")
    {
      // Hidden turns off the component's viewport preview by default.
      this.Hidden = true;
    }

    public override Guid ComponentGuid
    {
      get { return new Guid("{8BC2D755-B37E-46F5-955A-AC1671C251A7}"); }
    }

    /// <summary>
    /// These defaults serve both at registration and as fallbacks when reading. The Compr input
    /// registers the literal true, which equals default_compr_survives.
    /// </summary>
    private static string default_beamId  = "";
    private static int default_lc_num     = 0;
    private static bool default_compr_survives = true;
    private static int default_max_iter = 20;

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddParameter(new Param_Model(), "Model", "Model",
        "Model for which to eliminate tension/compression members.",
        GH_ParamAccess.item);
      pManager.AddIntegerParameter("Maximum ierations", "MaxIter",
        "Maximum number of iterations", GH_ParamAccess.item, default_max_iter);
      pManager.AddTextParameter("Beam identifiers", "BeamIds",
        "List of identifiers/indexes of beams that take part in the" +
        " elimination process. By default the whole structure is included.",
        GH_ParamAccess.list, default_beamId);
      pManager.AddIntegerParameter("Load case to consider", "LC",
        "Index of load case to consider. Indexing starts from 0.",
        GH_ParamAccess.item, default_lc_num);
      pManager.AddBooleanParameter("Compression elements only", "Compr",
        "True (default) if only compression members shall survive.",
        GH_ParamAccess.item, true);
      // Every input except the model is optional. These indices must follow the registration order
      // above: 1 is MaxIter, 2 BeamIds, 3 LC and 4 Compr.
      Params.Input[1].Optional = true;
      Params.Input[2].Optional = true;
      Params.Input[3].Optional = true;
      Params.Input[4].Optional = true;
    }

    /// <summary>
    /// Registers all the output parameters for this component.
    /// </summary>
    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      UnitsConversionFactory c = UnitsConversionFactories.Conv();
      pManager.Register_DoubleParam("Maximum displacement", "Max.disp",
        "Maximum displacement "+ c.m().unitB+" of the model after elimination process.");
      pManager.RegisterParam(new Param_Model(), "Optimized model", "Model",
        "Model after process");
      pManager.Register_BooleanParam("Element is active", "Is active",
        "List of boolean values corresponding to each element in the model. " +
        "True if the element is active.");
    }
    #endregion

    #region Input and output

    /// <summary>
    /// This is the method that actually does the work.
    /// </summary>
    /// <param name="DA">
    /// The DA object can be used to retrieve data from input parameters and 
    /// to store data in output parameters.
    /// </param>
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      // Get the model.
      GH_Model ghmodel = null;
      if (!DA.GetData(0, ref ghmodel)) return;
      Model model = ghmodel.Value;

      // Has the user a valid license?
      if (!Licenses.Component_License.license_is_valid(this, model)) return;

      if (!model.fitForCalculation())
      {
        this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,
                               model.fitForCalculationMsg());
        return;
      }

      // Get the other stuff.
      GH_Integer tmp_max_iter = new GH_Integer(default_max_iter);
      // The integer inputs are read into GH_Integer wrappers pre-filled with the defaults, so
      // .Value in the solver call gives the default when GetData finds nothing.
      DA.GetData(1, ref tmp_max_iter);

      List<GH_String> tmp_beamids = new List<GH_String>();
      DA.GetDataList(2, tmp_beamids);

      GH_Integer tmp_lc_num = new GH_Integer(default_lc_num);
      DA.GetData(3, ref tmp_lc_num);

      bool compr_survives = default_compr_survives;
      DA.GetData(4, ref compr_survives);

      List<string> beamids = FromGH.Values(tmp_beamids);

      List<bool> is_active;
      double maxDisp;
      // The solver receives the iteration limit and load case as plain ints. It returns the
      // resulting model via out model, replacing the local variable so the outputs describe the
      // result.
      try
      {
        // Send stuff to the static solve method.
        Component_TenComEliminator.solve(model, tmp_max_iter.Value,
                                         beamids, tmp_lc_num.Value, compr_survives,
                                         out maxDisp, out is_active, out model);
      }
      catch (Exception ex)
      {
        // Solver exceptions become an error message, and the component produces no outputs this
        // run.
        this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, ex.Message);
        return;
      }
      //Output
      UnitsConversionFactory c = UnitsConversionFactories.Conv();
      // The displacement is converted with the length conversion c.m(), whose unit label appears
      // in the description of output 0.
      DA.SetData(0, c.m().toUnit(maxDisp));
      DA.SetData(1, new GH_Model(model));
      DA.SetDataList(2, is_active);
    }
    #endregion

    #region Internals

    /// <summary>
    /// Provides an Icon for the component.
    /// </summary>
    protected override System.Drawing.Bitmap Icon
    {
      get
      {
        return Properties.Resources.QuadariaIcon_RemoveByNormalForce;
      }
    }

    public override GH_Exposure Exposure
    {
      // tertiary places the component in the third group of its ribbon panel.
      get { return GH_Exposure.tertiary; }
    }
    #endregion
  }
}
