/*
 * Grasshopper component that reads a structural model and optimization settings from thirteen
 * inputs, hands them to Component_BESOBeam_Depr3.solve, and publishes five outputs: the returned
 * maximum displacement, the resulting model, a per-iteration activity history, final activity
 * flags and group weights. RegisterInputParams fixes the input order, and SolveInstance reads the
 * inputs back by the same indices, so the two must stay in step. Static default fields supply both
 * the registered default values and the fallbacks used when an input yields nothing. Exposure
 * keeps the component off the ribbon, while the fixed ComponentGuid lets saved definitions that
 * use it still load.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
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


namespace Quadaria.Algorithms.Deprecated
{
  /// <summary>
  /// Derives from GH_Component, so Grasshopper drives it through the Register overrides once at
  /// creation and through SolveInstance once per data match.
  /// </summary>
  public class Component_BESOBeam_GUI_3_OBSOLETE : GH_Component
  {
    #region Name and Ribbon Layout
    // Initializes a new instance of the BESO_GUI class.
    public Component_BESOBeam_GUI_3_OBSOLETE()
      : base("BESO for Beams (quadaria)", "BESOBeam", 
             "Bidirectional Evolutionary Structural Optimization for beam structures.", 
             "Quadaria", "Algorithms")
    {
    }

    /// <summary>
    /// Registers all the input parameters for this component.
    /// </summary>
    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      // Input 0 is the only required input; when it is missing, SolveInstance returns before
      // reading anything else.
      pManager.AddParameter(new Param_Model(), "Model", "Model", "Model to be optimized", GH_ParamAccess.item);
      // The Optional flag set right after each registration targets the index of the parameter
      // just added. Inserting or reordering inputs therefore means renumbering every Params.Input
      // line and every DA.GetData index in SolveInstance.
      pManager.AddTextParameter("Elem Identifiers", "ElemIds", "List of identifiers of elements "+
                                "that take part in finding the force flow. By default all elements"+
                                " take part. In case one element identifier is provided then those"+
                                " elements take part. In case a list of element identifiers is provided "+
                                "then each identifier defines a group of elements that are collectively "+
                                "switched on or off during the procedure. Element groups may overlap.", 
                                GH_ParamAccess.list, default_elemId);
      Params.Input[1].Optional = true;
      pManager.AddIntegerParameter("LCases", "LCases", 
                                   "List of load cases that are considered for BESO",
                                   GH_ParamAccess.list, default_loadcase);
      Params.Input[2].Optional = true;
      pManager.AddNumberParameter("Target mass ratio","Target", 
                                  "Target Ratio of remaining mass to initial mass of all " +
                                  "elements that take part in the BESO.",
                                  GH_ParamAccess.item, default_mass_ratio);
      Params.Input[3].Optional = true;
      pManager.AddIntegerParameter("Number of change iterations", "nChangeIter", 
                                   "Number of iterations for adding or removing elements in " +
                                   "the structure. After that additional iterations (until nConvIter " +
                                   "is reached) may follow to reach convergence.", 
                                   GH_ParamAccess.item, default_n_mass_iter);
      Params.Input[4].Optional = true;
      pManager.AddIntegerParameter("Maximum number of iterations", "nConvIter", 
                                   "Maximum number of iterations for reaching convergence.",
                                   GH_ParamAccess.item, default_n_max_iter);
      Params.Input[5].Optional = true;
      pManager.AddNumberParameter("Weighting factor for tension", "WTension", 
                                  "Weighting factor for beams under tension.",
                                  GH_ParamAccess.item, default_tenfac);
      Params.Input[6].Optional = true;
      pManager.AddNumberParameter("Weighting factor for compression", "WCompr.",
                                  "Weighting factor for beams under compression.",
                                  GH_ParamAccess.item, default_comfac);
      Params.Input[7].Optional = true;
      pManager.AddNumberParameter("Weighting factor for shear", "WShear",
                                  "Weighting factor for beams under shear.",
                                  GH_ParamAccess.item, default_shefac);
      Params.Input[8].Optional = true;
      pManager.AddNumberParameter("Weighting factor for moments", "WMoment",
                                  "Weighting factor for beams under moments.", 
                                  GH_ParamAccess.item, default_momfac);
      Params.Input[9].Optional = true;
      pManager.AddNumberParameter("BESOFac", "BESO Factor", "Add/remove n*(1+BESOFac) of "+
                                  "the n currently active elements in one half-step. Remove/add"+
                                  " n*BESOFac elements in the next half-step.",
                                  GH_ParamAccess.item, default_BESOfac);
      Params.Input[10].Optional = true;
      pManager.AddNumberParameter("Minimum distance between elements changed in one step", "MinDist",
                                  "Minimum distance between elements changed in one step.",
                                  GH_ParamAccess.item, default_mindist);
      Params.Input[11].Optional = true;
      pManager.AddNumberParameter("Relative weight limit", "WLimit", "Limit ratio between the "+
                                  "weight of any active element to the mean weight of all active"+
                                  " elements. Elements below that limit get removed after the "+
                                  "last step.",
                                  GH_ParamAccess.item, default_cutrate);
      Params.Input[12].Optional = true;
    }

    /// <summary>
    /// Registers all the output parameters for this component.
    /// </summary>
    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      // The unit label in the displacement description is taken from the conversion factory when
      // outputs are registered, while the value itself is converted again in SolveInstance.
      UnitsConversionFactory c = UnitsConversionFactories.Conv();
      pManager.Register_DoubleParam("maximum displacement", "max.disp", "maximum displacement " + c.m().unitB + " of the model after BESO.");
      pManager.RegisterParam(new Param_Model(), "optimized model", "Model", "Model after ESO.");
      // Output 2 is a tree rather than a list; SolveInstance builds one branch per iteration.
      pManager.Register_BooleanParam("History of the BESO", "hist", "Tree of boolean values: "+
                                     "For each iteration a list of booleans signals for each " +
                                     "element of the model whether it was on or off.");
      pManager.Register_BooleanParam("element is active", "is active", "List of boolean values "+
                                     "corresponding to each element in the optimized model. " +
                                     "True if the element is active.");
      pManager.Register_DoubleParam("distribution of weights among groups", "weights", 
                                    "Weight of each active group in descending order.");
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
      // GetData returns false when no model is connected or the data cannot be converted;
      // returning here leaves all outputs empty.
      if (!DA.GetData(0, ref ghmodel)) return;
      Model model = ghmodel.Value;

      // Has the user a valid license?
      if (!Quadaria.Licenses.Component_License.license_is_valid(this, model)) return;

      // A model not fit for calculation stops here with a warning text supplied by the model
      // itself, before any optional input is read.
      if (!model.fitForCalculation())
      {
        this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, model.fitForCalculationMsg());
        return;
      }

      // Get the other stuff.
      List<GH_String> tmp_elemids = new List<GH_String>();
      DA.GetDataList(1, tmp_elemids);
      
      // Load case 0 is added when the list input delivers nothing, so the solver always receives
      // at least one load case.
      GH_Integer tmp_loadcase = new GH_Integer(default_loadcase);
      List<GH_Integer> ghloadcases = new List<GH_Integer>();
      if (!DA.GetDataList(2, ghloadcases))
        ghloadcases.Add(tmp_loadcase);
      
      // Each optional scalar starts at its static default and is overwritten only when DA.GetData
      // succeeds, so a missing input falls back to the default. The index must match the
      // registration order, for example 3 for the mass ratio and 12 for the weight limit.
      double mass_ratio = default_mass_ratio;
      DA.GetData(3, ref mass_ratio);
      
      int n_mass_iter = default_n_mass_iter;
      DA.GetData(4, ref n_mass_iter);
      
      int n_max_iter = default_n_max_iter;
      DA.GetData(5, ref n_max_iter);
      
      double tenfac = default_tenfac;
      DA.GetData(6, ref tenfac);
      
      double comfac = default_comfac;
      DA.GetData(7, ref comfac);
      
      double shefac = default_shefac;
      DA.GetData(8, ref shefac);
      
      double momfac = default_momfac;
      DA.GetData(9, ref momfac);
      
      double BESOfac = default_BESOfac;
      DA.GetData(10, ref BESOfac);
      
      double mindist = default_mindist;
      DA.GetData(11, ref mindist);
      
      double cutrate = default_cutrate;
      DA.GetData(12, ref cutrate);

      // Convert some values.
      List<string> elemids = FromGH.Values(tmp_elemids);
      List<int> loadcases = FromGH.Values(ghloadcases);

      List<List<bool>> hist;
      List<bool> is_active;
      List<double> weights;
      double maxDisp;
      try
      {
        // The solver fills the four result variables and returns the resulting model through out
        // model, which replaces the local variable. Everything written to the outputs afterwards
        // therefore describes the solver's result, not the input model.
        Component_BESOBeam_Depr3.solve(model, elemids, loadcases, mass_ratio, n_mass_iter, n_max_iter,
                                tenfac, comfac, shefac, momfac, BESOfac, mindist, cutrate,
                                out hist, out is_active, out weights, out maxDisp, out model);
      }
      catch (Exception ex)
      {
        // Any exception from the solver becomes an error message on the component, and no output
        // is set for this run.
        this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, ex.Message); return;
      }
      // transfer is_active to GH side.
      DataTree<bool> hist1 = new DataTree<bool>();
      // Each iteration i becomes branch currentPath;i, holding one bool per element. For example,
      // with target path {0} and three iterations, the tree gets branches {0;0}, {0;1} and {0;2},
      // so results for different models in input 0 land on separate paths.
      GH_Path currentPath = DA.ParameterTargetPath(0);
      for (int i = 0; i < hist.Count; i++)
      {
        GH_Path cloneId = currentPath.AppendElement(i);
        foreach (bool value in hist[i])
        {
          hist1.Add(value, cloneId);
        }
      }
      
      {
        UnitsConversionFactory c = UnitsConversionFactories.Conv();
        // The displacement is converted with the length conversion c.m(), the same one whose unit
        // label appears in the description of output 0.
        DA.SetData(0, c.m().toUnit(maxDisp));
        DA.SetData(1, new GH_Model(model));
        DA.SetDataTree(2, hist1);
        DA.SetDataList(3, is_active);
        DA.SetDataList(4, weights);
      }
    }
    #endregion

    #region Internals
    /// <summary>
    /// These defaults are shared by RegisterInputParams and SolveInstance. Changing one here
    /// changes both the value shown on an unconnected input and the fallback used when reading it.
    /// </summary>
    static int default_loadcase   = 0;
    static string default_elemId  = "";
    static double default_mass_ratio = 0.5;
    static int default_n_mass_iter = 10;
    static int default_n_max_iter = 20;
    static double default_tenfac  = 1.0;
    static double default_comfac  = 1.0;
    static double default_shefac  = 0.0;
    static double default_momfac  = 0.0;
    static double default_BESOfac = 0.0;
    static double default_mindist = 0.0;
    static double default_cutrate = 0.0;
    
    /// <summary>
    /// Provides an Icon for the component.
    /// </summary>
    protected override System.Drawing.Bitmap Icon
    {
      get
      {
        return Quadaria.Properties.Resources.QuadariaIcon_BESODesigner;
      }
    }
    /// <summary>
    /// Gets the unique ID for this component. Do not change this ID after release.
    /// </summary>
    public override Guid ComponentGuid
    {
      // Grasshopper identifies saved instances of the component by this GUID, so it must stay
      // fixed for existing definitions to reopen with this component.
      get { return new Guid("{DCB8ED08-640E-4F20-877E-721218B0A947}"); }
    }

    public override GH_Exposure Exposure
    {
      // hidden keeps the component off the toolbar ribbon, though definitions that already contain
      // it still load it.
      get { return GH_Exposure.hidden; }
    }
    #endregion
  }
}
