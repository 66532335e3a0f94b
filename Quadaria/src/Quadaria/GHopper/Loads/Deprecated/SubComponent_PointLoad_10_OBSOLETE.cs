/*
 * Creates one nodal point load as a switcher sub-component, from a force vector, a moment vector,
 * a local flag, a node index or position, and a load-case name. registerEvaluationUnits fixes the
 * input order that SolveInstance reads by index. Force and moment are optional and are converted
 * from kN and kNm to base units. The load-case name is validated before use. Index conversion is
 * tried before position conversion, and a failed conversion is reported through the msg/level out
 * parameters.
 */
using System;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Quadaria.Geometry;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Loads;

namespace Quadaria.GHopper.Loads.Deprecated
{
  /// <summary>
  /// Quadaria3D Component for creating a nodal point load 
  /// </summary>
  public class SubComponent_PointLoad_10_OBSOLETE : SubComponent
	{
    // Version 1.0 Component PointLoad

    private static readonly string DefaultLoadCase = "LC0";
    /// <summary>
    /// Default of the Local input and fallback when that input is empty.
    /// </summary>
    private static readonly bool DefaultLocal = false;

		/// <summary>
		/// Constructor SubComponent_PointLoad
		/// </summary>
		public SubComponent_PointLoad_10_OBSOLETE(IGH_Component component)
			: base(component) { }

		/// <summary>
		/// Name of subcomponent
		/// </summary>
		public override string name()
		{
			return "Point";
		}

		public override string display_name()
		{
			return "PointLoad";
		}

		public override void registerEvaluationUnits(EvaluationUnitManager mngr)
		{
      var cf = Quadaria.Utilities.UnitsConversionFactory.Conv();
      var uc = cf.kN();
      var ucm = cf.kNm();

      var u = new EvaluationUnit(name(), display_name(), Quadaria.Properties.Resources._CreatesPointLoadsAtPointsOfGivenIndexOrPosition)
      {
        Icon = Quadaria.Properties.Resources.Force
      };
      mngr.RegisterUnit(u);

      u.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Vector(), Quadaria.Properties.Resources._ForceVector, Quadaria.Properties.Resources._Force, string.Format(Quadaria.Properties.Resources._InputForceVector0, uc.unitB), GH_ParamAccess.item);
      // Force is optional. When it is missing, the default-constructed GH_Vector gives a zero
      // vector, so a moment-only load is possible.
      u.Inputs[0].Parameter.Optional = true;

      u.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Vector(), Quadaria.Properties.Resources._MomentVector, Quadaria.Properties.Resources._Moment, string.Format(Quadaria.Properties.Resources._InputMomentVector0, ucm.unitB), GH_ParamAccess.item);
      u.Inputs[1].Parameter.Optional = true;

      u.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Boolean(), Quadaria.Properties.Resources._Local_questionmark_, Quadaria.Properties.Resources._Local_questionmark_, Quadaria.Properties.Resources._TrueIfTheLoadRotatesWithTheNodeInLargeDeformationAnalysis, GH_ParamAccess.item, new GH_Boolean(DefaultLocal));
      u.Inputs[2].Parameter.Optional = true;

      // Pos|Ind is the only input left required; SolveInstance returns without output when it is
      // absent.
      u.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_GenericObject(), Quadaria.Properties.Resources._Pos_or_Ind, Quadaria.Properties.Resources._Pos_or_Ind, Quadaria.Properties.Resources._InputIndexesOrCoordinates, GH_ParamAccess.item);

      u.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_String(), Quadaria.Properties.Resources._LCase, Quadaria.Properties.Resources._LCase, Quadaria.Properties.Resources._NameOfLoad_minus_Case, GH_ParamAccess.item, new GH_String(DefaultLoadCase));
      u.Inputs[4].Parameter.Optional = true;
		}

		public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
		{
      msg = string.Empty;
      level = GH_RuntimeMessageLevel.Blank;

      Quadaria.Utilities.UnitsConversionFactory cf = Quadaria.Utilities.UnitsConversionFactory.Conv();
      Quadaria.Utilities.UnitConversion uc = cf.kN();
      Quadaria.Utilities.UnitConversion ucm = cf.kNm();
      
      GH_Vector gh_load_vector = new GH_Vector();
      // The result is ignored; the zero vector stays in place if no force is given.
      DA.GetData(0, ref gh_load_vector);
      Vector3 load_vector = uc.toBase(ToSynoRo.Convert(gh_load_vector.Value));
        
			GH_Vector gh_moment_vector = new GH_Vector();
      DA.GetData(1, ref gh_moment_vector);
      // Moments use the kNm conversion, not the kN one used for the force.
      Vector3 moment_vector = ucm.toBase(ToSynoRo.Convert(gh_moment_vector.Value));
        
			GH_Boolean gh_local = new GH_Boolean(DefaultLocal);
			DA.GetData(2, ref gh_local);
      
			IGH_Goo source = null;
			if (!DA.GetData(3, ref source))
        return;

			var lcase = DefaultLoadCase;
			DA.GetData(4, ref lcase);
      {
        string s = Quadaria.Utilities.Utils.CheckedLCInput(lcase, out string msgCheckLc, out Quadaria.Utilities.MessageLevel levelCheckLc);
        switch (levelCheckLc)
        {
          // As in the mesh load, Error ends the solve with an error, and Warning keeps the
          // checked name.
          case Quadaria.Utilities.MessageLevel.Error:
            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msgCheckLc);
            return;
          case Quadaria.Utilities.MessageLevel.Warning:
            AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, msgCheckLc);
            break;
        }
        // Only non-Error levels reach here, so the checked name always replaces the raw input.
        lcase = s;
      }

      // create point load
      Quadaria.Loads.PointLoad load = null;
			int index = 0;
			Point3 pos = new Point3();

			// A value that converts to an integer is treated as a node index, even if it could
			// also be read as a position.
			if (GHUtils.convert(source, ref index))
			{
				// gh_local.Value fills the argument that the older component always sets to true.
				load = new Quadaria.Loads.PointLoad(index, load_vector, moment_vector, lcase, gh_local.Value);
			}
			else if (GHUtils.convert(source, ref pos))
			{
				load = new Quadaria.Loads.PointLoad(pos, load_vector, moment_vector, lcase, gh_local.Value);
			}
			else
      {
        // Unlike the load-case check, which calls AddRuntimeMessage, this failure is returned
        // through the out parameters for the owning component to report.
        msg = "Input plug Index: could not convert values to integers or vectors.";
        level = GH_RuntimeMessageLevel.Error;
        return;
      }

      // load is non-null here, because the only failing branch returned above.
      DA.SetData(0, new Quadaria.GHopper.Loads.GH_Load(load));
    }
	}
}
