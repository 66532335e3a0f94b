/*
 * Grasshopper component that computes support reactions for an analysed model and one load case or
 * combination. SolveInstance clones the input model and runs fe2model on the clone. It turns each
 * Pos|Inds item into a node index, resolves the load case name, and passes both to Reaction.solve.
 * Results are converted to kN and kNm and written as flat lists when the solver returns one result
 * set, or as trees otherwise. The load case names from the last successful solve are kept in
 * _loadCaseOptions, and BeforeSolveInstance pushes them into any value list on input 2 before the
 * next solution runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Quadaria.Geometry;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Loads;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Utilities;


namespace Quadaria.GHopper.Results.Deprecated
{
  public class Component_Reaction_2_OBSOLETE : GH_Component
  {

    public Component_Reaction_2_OBSOLETE()
      : base("Reaction Forces (Quadaria3D)", "React",
        "Returns reaction forces and moments at supports.",
        CategoryName.name(), SubCategoryName.results()) 
    {
      Hidden = true; // sets the initial state of the component to hidden  
    }

    /// <summary>
    /// Grasshopper finds the component in saved definitions by this GUID, so changing it would stop
    /// existing files from locating the component.
    /// </summary>
    public override Guid ComponentGuid => new Guid("AE37A32F-8707-4402-A0AE-9C1035A0972A");
    /// <summary>
    /// Hidden exposure keeps the component off the toolbar, while documents that already contain it
    /// still load it.
    /// </summary>
    public override GH_Exposure Exposure => GH_Exposure.hidden;
    protected override System.Drawing.Bitmap Icon => Properties.Resources.ReactionForces;

    /// <summary>
    /// loadCaseOptions_ stores the available combination options for the LoadCaseInput 
    /// </summary>
    List<string> _loadCaseOptions = new List<string>();


    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddParameter(new Param_Model(), "Analyzed model", "Model", "Model with calculated displacements", GH_ParamAccess.item);
      // Inputs 1 and 2 are marked optional through Params.Input right after they are added, and
      // that index follows registration order, so reordering the AddParameter calls would flag the
      // wrong inputs.
      pManager.AddGenericParameter("Positions|Indexes", "Pos|Inds",
        "Input of indexes or coordinates of nodes for which to retrieve the support reactions. In case of no input all support reactions will be retrieved.",
        GH_ParamAccess.list);
      Params.Input[1].Optional = true;
      pManager.AddGenericParameter("Load Case", "LCase",
        @"Name of load case for which to retrieve results.",
        GH_ParamAccess.item);
      Params.Input[2].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      UnitsConversionFactory unitsConvFactory = UnitsConversionFactory.Conv();
      UnitConversion kN = unitsConvFactory.kN();
      UnitConversion kNm = unitsConvFactory.kNm();
      pManager.RegisterParam(new Param_Model(), "Analyzed model", "Model", "Model with calculated displacements");  
      pManager.Register_VectorParam("Reaction Forces " + kN.unitB, "RF",
        "Reaction forces " + kN.unitB + " at all supports. In case a local coordinate system was used for defining the support orientation, reactions are given in that system.");
      pManager.Register_VectorParam("Reaction Moments " + kNm.unitB, "RM",
        "Reaction moments " + kNm.unitB + " at all supports. In case a local coordinate system was used for defining the support orientation, reactions are given in that system.");
      pManager.Register_VectorParam("Support Position", "Pos",
        "List of positions of the supports.");
      pManager.Register_VectorParam("Sum of Reaction Forces " + kN.unitB, "SumRF",
        "Sum of reaction forces " + kN.unitB +
        " at all supports, oriented according to the global coordinate system.");
      pManager.Register_VectorParam("Sum of Reaction Moments " + kNm.unitB, "SumRM",
        "Sum of reaction moments " + kNm.unitB +
        " at all supports, oriented according to the global coordinate system.");
    }

    /// <summary>
    /// Runs before every solution, so value lists wired to input 2 are filled from the names stored
    /// by the previous SolveInstance; on the first run the option list is still empty.
    /// </summary>
    protected override void BeforeSolveInstance()
    {
      ValueListUtils.updateValueLists(
        this, 2,
        _loadCaseOptions,
        null, GH_ValueListMode.FOLLOW_INDEX);
    }

    protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
    {
      base.AppendAdditionalComponentMenuItems(menu);
      Menu_AppendItem(menu, "Expand ValueLists", ExpandValueLists);
    }

    protected override void SolveInstance(IGH_DataAccess da)
    {
      GH_Model gh_model = null;
      // Without a model, no output is set and no message is added.
      if (!da.GetData(0, ref gh_model)) return;

      var gh_cases = new List<IGH_Goo>();
      bool bPoints = da.GetDataList(1, gh_cases);
      IGH_Goo gh_usr_case_input = null;
      Boolean bLoadCaseInput = da.GetData(2, ref gh_usr_case_input);
      Boolean error = false;

      // fe2model and Reaction.solve both work on this clone, and the clone is what output 0
      // returns.
      Model model = gh_model.Value.Clone();
      model.fe2model();

      IList<int> inds2get = new List<int>();
      // Every item is checked before returning, so one run reports all invalid positions or
      // indexes, not only the first; an unconnected input leaves inds2get empty.
      foreach (var ghg in gh_cases) {
        int nodeIndex;
        string errStr;
        if (ghg.TryGetNodeIndex(model, out nodeIndex, out errStr))
          inds2get.Add(nodeIndex);
        else {
          this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
            $"Node-index {da.Iteration}: Input plug 'Pos|Ind': " + errStr);
          error = true;
        }
      }

      string lcaseName;
      // Without a load case input, the first combination name is used; for example, names
      // "LC1","LC2" select "LC1".
      if (bLoadCaseInput) {
        IEnumerable<string> lcaseNames = model.lcActivation.LoadCaseCombinationNames;
        if (!gh_usr_case_input.TryConvertToLoadCase(lcaseNames, out lcaseName)) {
          this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,
            "The load case input is neither a valid index or name.");
          error = true;
        }
      }
      else lcaseName = model.lcActivation.LoadCaseCombinationNames.First();
      // Errors from the node check and the load case check are collected first and then stop the
      // solve together.
      if (error) return;

      // This is refreshed only after the inputs pass validation, so a failing run keeps the
      // previous options for the value list.
      _loadCaseOptions = model.lcActivation.LoadCaseCombinationNames.ToList();

      List<Plane3> Pos = null;
      List<List<Vector3>> RF = null, RM = null;
      List<Vector3> RF_nodal = null, RM_nodal = null;
      List<List<Quadaria.Loads.Combination.LoadCase>> combis = null;
      List<List<int>> factorsLC = null;
      // A solver exception is reported as an error tagged with the iteration number instead of
      // propagating to Grasshopper.
      try {
        Reaction.solve(model, lcaseName, inds2get.ToList(),
          out Pos, out RF, out RM, out RF_nodal, out RM_nodal, out combis, out factorsLC);
      }
      catch (Exception ex) {
        string msg = $"Model of iteration #{da.Iteration.ToString()}: {ex.Message}";
        this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msg);
        return;
      }

      #region Preparing the results for output

      UnitsConversionFactory unitsConvFactory = UnitsConversionFactory.Conv();
      UnitConversion kN = unitsConvFactory.kN();
      UnitConversion kNm = unitsConvFactory.kNm();

      da.SetData(0, new GH_Model(model));
      // Only the origin of each support plane is output as the position; the plane orientation is
      // dropped.
      da.SetDataList(3, ToGH.Values((Pos.Select(ori => ori.Origin).ToList())));
      if (RF.Count == 1) // only one model: returning data lists
      {
        da.SetDataList(1, ToGH.Values(kN.toUnit(RF[0])));
        da.SetDataList(2, ToGH.Values(kNm.toUnit(RM[0])));
        da.SetData(4, new GH_Vector(ToRhino.Convert(kN.toUnit(RF_nodal[0]))));
        da.SetData(5, new GH_Vector(ToRhino.Convert(kNm.toUnit(RM_nodal[0]))));
      }
      else // multiple models
      {
        // Several result sets go into trees built from input 0's target path, while the sums
        // become one list entry per set; for example, three sets give three SumRF vectors.
        GH_Path path = da.ParameterTargetPath(0);
        da.SetDataTree(1, ToGH.DataTree(kN.toUnit(RF), path));
        da.SetDataTree(2, ToGH.DataTree(kNm.toUnit(RM), path));
        da.SetDataList(4, ToGH.Values(kN.toUnit(RF_nodal)));
        da.SetDataList(5, ToGH.Values(kNm.toUnit(RM_nodal)));
      }

      #endregion
    }

    void ExpandValueLists(Object sender, EventArgs e)
    {
      // Expands the value list on input 2, then expires the solution so the component recomputes
      // with the expanded list.
      ValueListUtils.ExpandValueList(this, 2, GH_ValueListMode.FOLLOW_INDEX);
      ExpireSolution(true);
    }
  }
}
