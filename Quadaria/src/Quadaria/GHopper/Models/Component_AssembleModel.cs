/*
 * A hidden Grasshopper component that collects elements, supports, loads, joints, element sets,
 * checker builders, points, cross-sections, materials and a limit distance, and passes them to
 * AssembleModel.solve to build a finite element model. Six optional inputs sit on the component
 * itself, and four more are registered on an evaluation unit whose worker, AssembleModelWorker, is
 * stored under that unit's name. On each run GetData fills the worker's lists in plug order,
 * DoWork unwraps them and calls the solver, and SetData writes the model, info text, mass, center
 * of gravity and load case ids to the five outputs. The limit distance is converted to base length
 * on the way in, and the mass is converted to the display unit on the way out.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.CroSecChecker;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.GHopper.Materials;
using Quadaria.GHopper.Elements;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.CodeChecker;
using Quadaria.GHopper.CrossSections;
using Quadaria.GHopper.Joints;
using Quadaria.GHopper.Loads;
using Quadaria.GHopper.Supports;
using Quadaria.GHopper.Utilities;
using Quadaria.Geometry;
using Quadaria.Joints;
using Quadaria.Loads;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Supports;
using Quadaria.Utilities;
using static Quadaria.Utilities.IniConfigData;
using Rhino.Geometry;

namespace Quadaria.GHopper.Models
{
  /// <summary>
  /// Takes in the elements, supports, and loads, and turns them into a tangible
  /// model for analysis.
  /// </summary>
  public class Component_AssembleModel : GH_AsyncSwitcherComponent
  {
    public Component_AssembleModel() : base(
      $" {Properties.Resources._AssembleModel_Quadaria3D_}",
      Properties.Resources._Assemble,
      Properties.Resources._CreatesAFiniteElementModelFromGivenEntities_PointsBeamsSupportsLoadsCrossSectionsMaterials_,
      CategoryName.name(),
      SubCategoryName.model())
    {
      // hide this component
      Hidden = true;
    }

    public override Guid ComponentGuid => 
      new Guid("EF2E9F49-6F7A-4D09-A87F-102DB0879FE7");

    /// <summary>
    /// Hidden exposure keeps the component off the toolbar, in line with Hidden being set in the
    /// constructor.
    /// </summary>
    public override GH_Exposure Exposure => GH_Exposure.hidden;

    protected override Bitmap Icon => Properties.Resources.FEModul; 
    
    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddParameter(
        new Elements.Param_Element(),
        Properties.Resources._Elem,
        Properties.Resources._Elem,
        Properties.Resources._InputBeams_or_ShellsOfTheModel,
        GH_ParamAccess.list);
      pManager.AddParameter(
        new Supports.Param_Support(),
        Properties.Resources._Support,
        Properties.Resources._Support,
        Properties.Resources._InputSupports,
        GH_ParamAccess.list);
      pManager.AddParameter(
        new Loads.Param_Load(),
        Properties.Resources._Load,
        Properties.Resources._Load,
        Properties.Resources._InputLoads,
        GH_ParamAccess.list);
      pManager.AddParameter(
        new Param_Joint(),
        Properties.Resources._Joint,
        Properties.Resources._Joint,
        Properties.Resources._InputElementJoints,
        GH_ParamAccess.list);
      pManager.AddParameter(
        new Param_ElemSet(),
        Properties.Resources._BeamSet,
        Properties.Resources._Set,
        Properties.Resources._InputSetsOfBeams,
        GH_ParamAccess.list);
      pManager.AddParameter(
        new Param_CheckerBuilder(),
        "Checker",
        "Checker",
        "Cross-section checking procedure for structural elements.",
        GH_ParamAccess.list);
      // The count of 6 must equal the number of AddParameter calls above, so a new plug needs this
      // bound raised or it will stay required.
      for (int i = 0; i < 6; ++i)
      {
        var param = Params.Input[i];
        param.Optional = true;
      }
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      // The unit name read here labels the mass output, and SetData applies the same kg
      // conversion, so the label and the value agree.
      var units = UnitsConversionFactory.Conv().kg();
      pManager.RegisterParam(
        new Param_Model(),
        Properties.Resources._Model,
        Properties.Resources._Model,
        Properties.Resources._ModelBasedOnInputs);
      pManager.Register_StringParam(
        Properties.Resources._Info,
        Properties.Resources._Info,
        Properties.Resources._InformationRegardingTheAssemblyOfTheModel);
      pManager.Register_DoubleParam(
        String.Format(Properties.Resources._Mass0, units.unitB),
        Properties.Resources._Mass,
        String.Format(Properties.Resources._MassOfStructureIn0PointMassesAreNotIncludedSinceVersion200, units.unitB));
      pManager.Register_PointParam(
        Properties.Resources._CenterOfGravity,
        Properties.Resources._COG,
        Properties.Resources._CenterOfGravityOfTheModelPointMassesAreNotIncludedSinceVersion200);
      pManager.Register_StringParam(
        Properties.Resources._LoadCaseNames,
        Properties.Resources._LCNames,
        Properties.Resources._ListOfLoadCaseNames);
    }


    protected override void RegisterEvaluationUnits(EvaluationUnitManager mngr)
    {
      var units = UnitsConversionFactory.Conv().base_length;
      var evaluation_unit = new EvaluationUnit(
        "Assemble Model (Quadaria3D)",
        Properties.Resources._Assemble,
        Properties.Resources._CreatesAFiniteElementModelFromGivenEntities_PointsBeamsSupportsLoadsCrossSectionsMaterials_,
        Properties.Resources.FEModul);
      mngr.RegisterUnit(evaluation_unit);
      // The worker is stored in BaseWorkers under the unit's name, which ties this evaluation unit
      // to an AssembleModelWorker instance.
      BaseWorkers[evaluation_unit.Name] = new AssembleModelWorker(this);
      double limit_dist = IniConfig.LimitDist;
      // The default shown on the plug is the configured limit distance converted with toUnit,
      // matching how GetData treats the incoming value.
      evaluation_unit.RegisterInputParam(
        new Grasshopper.Kernel.Parameters.Param_Number(),
        String.Format(Properties.Resources._LimitDistance0, units.unitB),
        Properties.Resources._LDist,
        String.Format(Properties.Resources._LimitDistance0ForCoincidentPoints_ForPoint_minus_LoadsSupportsGivenWithCoordinates_, units.unitB),
        GH_ParamAccess.item,
        new GH_Number(units.toUnit(limit_dist)));
      evaluation_unit.RegisterInputParam(
        new Param_Point(),
        Properties.Resources._Points,
        Properties.Resources._Pts,
        Properties.Resources._ListOfPointsWhichWillBeInsertedAtTheBeginningOfTheNode_minus_ListAtTheOutput_minus_PlugThisMakesItEa,
        GH_ParamAccess.list);
      evaluation_unit.RegisterInputParam(
        new Param_CrossSection(),
        Properties.Resources._Cross_minus_Section,
        Properties.Resources._CroSec,
        Properties.Resources._InputCross_minus_SectionsOfTheModel,
        GH_ParamAccess.list);
      evaluation_unit.RegisterInputParam(
        new Param_FemMaterial(),
        Properties.Resources._Material,
        Properties.Resources._Mat,
        Properties.Resources._InputMaterialsOfTheModel,
        GH_ParamAccess.list);
      // The collapsed Options menu holds the four unit inputs, so by default the component shows
      // only its six main plugs.
      var InputsControll = new GH_ExtendableMenu(0, "menu_settings");
      InputsControll.Name = "Options";
      InputsControll.Collapse();
      evaluation_unit.AddMenu(InputsControll);
      // The bound of 4 matches the four RegisterInputParam calls above: limit distance, points,
      // cross-sections and materials.
      for (int i = 0; i < 4; ++i)
      {
        var eui = evaluation_unit.Inputs[i];
        eui.Parameter.Optional = true;
        InputsControll.RegisterInputPlug(eui);
      }
    }


    /// <summary>
    /// Holds the inputs read in GetData, the results produced in DoWork and the values SetData
    /// writes out; Duplicate gives a fresh instance with empty lists.
    /// </summary>
    class AssembleModelWorker : WorkerInstance
    {
      private Model model;
      private double limit_dist;
      private string info;
      private double mass;
      private Point3 cog;

      private List<GH_Point> inGHPoints = new List<GH_Point>();
      private List<GH_Support> inGHSupports = new List<GH_Support>();
      private List<GH_Load> inGHLoads = new List<GH_Load>();
      private List<GH_Element> inGHElems = new List<GH_Element>();
      private List<GH_CrossSection> inGHCrosecs = new List<GH_CrossSection>();
      private List<GH_FemMaterial> inGHMaterials = new List<GH_FemMaterial>();
      private List<GH_Joint> inGHJoints = new List<GH_Joint>();
      private List<GH_ElemSet> inGHBeamset = new List<GH_ElemSet>();
      private List<GH_CheckerBuiler> inGHCheckerBuilder = new List<GH_CheckerBuiler>();

      public AssembleModelWorker(GH_Component parent) : base(parent)
      { }

      public override WorkerInstance Duplicate()
      {
        return new AssembleModelWorker(Parent);
      }


      /// <summary>
      /// The running index i must follow registration order: 0 to 5 are the component's own plugs
      /// and 6 to 9 are the evaluation unit plugs, so reordering either list shifts every read.
      /// </summary>
      public override void GetData(IGH_DataAccess DA, GH_ComponentParamServer Params)
      {
        UnitConversion units = UnitsConversionFactory.Conv().base_length;

        int i = 0;
        DA.GetDataList(i++, inGHElems);
        if (inGHElems.Count == 0)
        {
          AddRuntimeMessage(
            GH_RuntimeMessageLevel.Warning,
            "There are no elements in the model.");
        }
        DA.GetDataList(i++, inGHSupports);
        DA.GetDataList(i++, inGHLoads);
        DA.GetDataList(i++, inGHJoints);
        DA.GetDataList(i++, inGHBeamset);
        DA.GetDataList(i++, inGHCheckerBuilder);
        // The configured value is the fallback, and GetData overwrites it only when the plug
        // supplies a number.
        limit_dist = IniConfig.LimitDist;
        DA.GetData(i++, ref limit_dist);
        // The plug value is in display length units, so it is converted to base. For example, with
        // a centimetre display unit over a metre base, 0.5 becomes 0.005.
        limit_dist = units.toBase(limit_dist);
        DA.GetDataList(i++, inGHPoints);
        DA.GetDataList(i++, inGHCrosecs);
        DA.GetDataList(i++, inGHMaterials);
      }


      public override void DoWork(
        Action<string, double> ReportProgress, Action<WorkerInstance> Done)
      {
        // Progress is reported as 0 under this worker's Id before any conversion or solving
        // starts.
        ReportProgress(Id, 0.0);

        // FromGH.Values turns each Grasshopper wrapper list into the value list that is passed to
        // the solver.
        var points = FromGH.Values(inGHPoints);
        var materials = FromGH.Values(inGHMaterials);
        var crosecs = FromGH.Values(inGHCrosecs);
        var joints = FromGH.Values(inGHJoints);
        var elems = FromGH.Values(inGHElems);
        var beamset = FromGH.Values(inGHBeamset);
        var loads = FromGH.Values(inGHLoads);
        var supports = FromGH.Values(inGHSupports);
        var checkerbuilder = FromGH.Values(inGHCheckerBuilder);

        // A negative limit distance only triggers a warning, and the value still reaches solve
        // unchanged.
        if (limit_dist < 0.0)
        {
          AddRuntimeMessage(
            GH_RuntimeMessageLevel.Warning,
            "The way to generate zero length elements has changed from Quadaria3D 1.2.2 to the current version. See input-plug 'Points' or the manual for details.");
        }
        // The severity stays Blank unless the solver flags an error, so non-error solver messages
        // still appear, but at the lowest level.
        GH_RuntimeMessageLevel severity = GH_RuntimeMessageLevel.Blank;
        string message;
        bool isError = false;
        // All results come back through out parameters, and these fields are what SetData later
        // publishes.
        AssembleModel.solve(
          points, elems, supports, loads, crosecs, materials, beamset,
          joints, checkerbuilder, limit_dist, out model,
          out info, out mass, out cog, out message, out isError);

        if (isError)
        {
          severity = GH_RuntimeMessageLevel.Warning;
        }
        // An empty message adds nothing, so a clean solve leaves no runtime message from this
        // step.
        if (message != string.Empty)
        {
          AddRuntimeMessage(severity, message);
        }

        // Done is handed this worker so that its stored results can be collected for output.
        Done(this);
      }


      /// <summary>
      /// The output indices follow the order in RegisterOutputParams: model, info, mass, COG and
      /// load case names.
      /// </summary>
      public override void SetData(IGH_DataAccess DA)
      {
        var units = UnitsConversionFactory.Conv();
        DA.SetData(0, new GH_Model(model));
        DA.SetData(1, new GH_String(info));
        // The mass is held in base units and converted here into the kg-based display unit named
        // in the output's label.
        DA.SetData(2, units.kg().toUnit(mass));
        // The center of gravity is converted from the model's point type into a Rhino point for
        // the point output.
        DA.SetData(3, new GH_Point(ToRhino.Convert(cog)));
        // The load case ids from the model's combination collection fill the list output
        // registered as load case names.
        DA.SetDataList(4, model.lcCombinationCollection.LoadCaseIds);
      }
    }
  }
}
