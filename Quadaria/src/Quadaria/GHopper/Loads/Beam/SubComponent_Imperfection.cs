/*
 * Builds a single imperfection load holding an initial inclination vector and an initial curvature
 * vector for the selected elements and load case. registerEvaluationUnits declares both vectors as
 * optional inputs with zero defaults and adds no orientation menu. SolveInstance converts both
 * vectors to base units and outputs one load item instead of a list.
 */
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Loads;
using Quadaria.Loads.Beam;
using Quadaria.Models;
using Quadaria.Utilities;
using Rhino.Geometry;
using System;
using System.Collections.Generic;

namespace Quadaria.GHopper.Loads.Beam
{
  public class SubComponent_Imperfection : SubComponent
  {
    private const string DefaultLoadCase = "LC0";
    private static readonly string DefaultID = string.Empty;
    /// <summary>
    /// Zero defaults mean an unconnected input adds no inclination or curvature.
    /// </summary>
    private static readonly Vector3d DefaultPsi = new Vector3d(0, 0, 0);
    private static readonly Vector3d DefaultKappa = new Vector3d(0, 0, 0);

    public SubComponent_Imperfection(IGH_Component baseComponent) : base(baseComponent)
    { }

    public override string name()
    {
      return "Imperfection";
    }

    public override string display_name()
    {
      return Properties.Resources._Imperfection;
    }

    public override void registerEvaluationUnits(EvaluationUnitManager manager)
    {
      var unit = new EvaluationUnit(
        name(),
        display_name(),
        Properties.Resources._DefinesGeometricImperfections_InclinationCurvature_OnBeamsAndTrusses,
        Properties.Resources.LoadLineImperfection)
        ;
      manager.RegisterUnit(unit);

      // These units only fill the unitB labels in the descriptions. SolveInstance fetches its own
      // conversions.
      var c = UnitsConversionFactory.Conv();
      var imperfectionStrainUnit = c.rad_m();
      var inclinationAngleUnit = c.rad();

      int index = -1;
      unit.RegisterInputParam(
        new Param_Vector(),
        Properties.Resources._Psi0,
        Properties.Resources._Psi0,
        String.Format(Properties.Resources._VectorOfInitialInclinationsOfTheElementAxis0AboutTheLocalElementAxes, inclinationAngleUnit.unitB),
        GH_ParamAccess.item,
        new GH_Vector(DefaultPsi)
      );
      unit.Inputs[++index].Parameter.Optional = true;
      unit.RegisterInputParam(
        new Param_Vector(),
        Properties.Resources._Kappa0,
        Properties.Resources._Kappa0,
        String.Format(Properties.Resources._VectorOfInitialCurvaturesOfTheElementAxis0AboutTheLocalElementAxes, imperfectionStrainUnit.unitB),
        GH_ParamAccess.item,
        new GH_Vector(DefaultKappa)
      );
      unit.Inputs[++index].Parameter.Optional = true;
    }

    public override void SolveInstance(IGH_DataAccess da, out string msg, out GH_RuntimeMessageLevel level)
    {
      msg = String.Empty;
      level = GH_RuntimeMessageLevel.Warning;

      int index = -1;

      var tGetdata = new List<IGH_Goo>();
      (var elemIds, var groups) = ComponentUtilities.GetElementIds(da.GetDataList(++index, tGetdata), DefaultID, tGetdata);

      var lc = DefaultLoadCase;
      da.GetData(++index, ref lc);
      string lcError = null;
      MessageLevel lcLevel = default;
      lc = Utils.CheckedLCInput(lc, out lcError, out lcLevel);
      // A warning is reported and the solve continues. An error ends it before any output is set.
      switch (lcLevel)
      {
        case MessageLevel.Warning:
          AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, lcError);
          break;
        case MessageLevel.Error:
          AddRuntimeMessage(GH_RuntimeMessageLevel.Error, lcError);
          return;
      }

      GH_Vector psi0 = new GH_Vector();
      // The GetData result is not checked, so an unconnected input falls back to the parameter's
      // zero default.
      da.GetData(++index, ref psi0);
      // Inclination is an angle, for example rad, and is scaled to base units like curvature
      // below.
      var initialInclinationConv = UnitsConversionFactory.Conv().rad().toBase(psi0.Value.Convert());

      GH_Vector kappa0 = new GH_Vector();
      da.GetData(++index, ref kappa0);
      // Curvature uses the angle-per-length unit (rad_m), unlike the plain angle unit used for
      // inclination.
      var initalCurvatureUnit = UnitsConversionFactory.Conv().rad_m();
      var initialCurvatureConv = initalCurvatureUnit.toBase(kappa0.Value.Convert());

      // Imperfection takes the load case as its last argument, after both vectors, which differs
      // from the beam load constructors that take it third.
      var imperf = new Imperfection(
        elemIds, groups,
        initialInclinationConv, initialCurvatureConv, lc);

      // One load is written to output 0 with SetData rather than as a list.
      da.SetData(0, new GH_Load(imperf));
    }
  }
}
