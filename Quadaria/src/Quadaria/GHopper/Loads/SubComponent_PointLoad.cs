/*
 * Builds a point load from Grasshopper inputs for the switcher component that owns this
 * sub-component. registerEvaluationUnits declares five inputs on one evaluation unit, and
 * SolveInstance reads them back by index. It converts force and moment to base units, validates
 * the load-case name, resolves the node by integer index or by position, and writes a GH_Load to
 * output 0. Load-case problems are raised directly as runtime messages. An unconvertible node
 * input is returned to the caller through the out msg and level instead.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Loads;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Loads
{
    /// <summary>
    /// Sub-component that applies a point force and moment at a node given by index or position.
    /// </summary>
    public class SubComponent_PointLoad : SubComponent
    {
        #region members

        /// <summary>
        /// Serves both as the default value of the load-case input and as the starting value that
        /// SolveInstance keeps when input 4 yields no data.
        /// </summary>
        private static readonly string DefaultLoadCase = "LC0";
        /// <summary>
        /// Shared by the input's default value and the GH_Boolean preset in SolveInstance, so both
        /// paths start from the same flag.
        /// </summary>
        private static readonly bool DefaultLocal = false;

        #endregion members




        public SubComponent_PointLoad(IGH_Component component)
          : base(component)
        {
        }

        public override string name()
        {
            return "Point";
        }

        public override string display_name()
        {
            return "PointLoad";
        }

        /// <summary>
        /// Input order (0 force, 1 moment, 2 local flag, 3 index or position, 4 load case) is
        /// relied on by SolveInstance.
        /// </summary>
        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            // These conversions are fetched here only for their unit labels (unitB) in the input
            // descriptions. SolveInstance fetches the same two again to convert the values.
            UnitsConversionFactory factory = UnitsConversionFactory.Conv();
            UnitConversion forceUnit = factory.PointLoad();
            UnitConversion momentUnit = factory.PointMoment();

            EvaluationUnit unit = new EvaluationUnit(this.name(),
              this.display_name(), Quadaria.Properties.Resources._CreatesPointLoadsAtPointsOfGivenIndexOrPosition, null);
            unit.Icon = Quadaria.Properties.Resources.Force;

            mngr.RegisterUnit(unit);

            unit.RegisterInputParam(
                new Param_Vector(), Quadaria.Properties.Resources._ForceVector, Quadaria.Properties.Resources._Force,
                string.Format(Quadaria.Properties.Resources._InputForceVector0, forceUnit.unitB), GH_ParamAccess.item);
            unit.Inputs[0].Parameter.Optional = true;

            unit.RegisterInputParam(
              new Param_Vector(),
              Quadaria.Properties.Resources._MomentVector, Quadaria.Properties.Resources._Moment,
              string.Format(Quadaria.Properties.Resources._InputMomentVector0, momentUnit.unitB),
              GH_ParamAccess.item);
            unit.Inputs[1].Parameter.Optional = true;

            unit.RegisterInputParam(
              new Param_Boolean(),
              Quadaria.Properties.Resources._Local_questionmark_, Quadaria.Properties.Resources._Local_questionmark_,
              Quadaria.Properties.Resources._TrueIfTheLoadRotatesWithTheNodeInLargeDeformationAnalysis,
              GH_ParamAccess.item, new GH_Boolean(DefaultLocal));
            unit.Inputs[2].Parameter.Optional = true;

            // This is the only input not marked optional. Without it, SolveInstance returns early
            // and emits no load.
            unit.RegisterInputParam(
              new Param_GenericObject(),
              Quadaria.Properties.Resources._Pos_or_Ind, Quadaria.Properties.Resources._Pos_or_Ind,
              Quadaria.Properties.Resources._InputIndexesOrCoordinates,
              GH_ParamAccess.item);

            unit.RegisterInputParam(
              new Param_String(), Quadaria.Properties.Resources._LCase, Quadaria.Properties.Resources._LCase,
              Quadaria.Properties.Resources._NameOfLoad_minus_Case, GH_ParamAccess.item, new GH_String(DefaultLoadCase));
            unit.Inputs[4].Parameter.Optional = true;
        }

        /// <summary>
        /// Force and moment default to zero vectors when left empty; each is converted from its own
        /// display unit to base units.
        /// </summary>
        public override void SolveInstance(
          global::Grasshopper.Kernel.IGH_DataAccess DA,
          out string msg,
          out global::Grasshopper.Kernel.GH_RuntimeMessageLevel level
        )
        {
            msg = string.Empty;
            // level only matters together with a non-empty msg. The single path that sets msg also
            // sets level to Error, so this Warning is never reported on its own.
            level = Grasshopper.Kernel.GH_RuntimeMessageLevel.Warning;

            UnitsConversionFactory factory = UnitsConversionFactory.Conv();
            UnitConversion forceUnit = factory.PointLoad();
            UnitConversion momentUnit = factory.PointMoment();

            GH_Vector gh_frc = new GH_Vector();
            // The return value is ignored. When the input is empty, gh_frc keeps its freshly
            // constructed value, which is the zero case described above.
            DA.GetData(0, ref gh_frc);
            Quadaria.Geometry.Vector3 frc = forceUnit.toBase(
              ToSynoRo.Convert(gh_frc.Value));

            GH_Vector gh_mom = new GH_Vector();
            DA.GetData(1, ref gh_mom);
            Quadaria.Geometry.Vector3 mom = momentUnit.toBase(
              ToSynoRo.Convert(gh_mom.Value));

            // When true the load follows the node rotation in large-deformation analysis; false
            // keeps it in global directions.
            GH_Boolean local = new GH_Boolean(DefaultLocal);
            DA.GetData(2, ref local);

            // If input 3 has no data, the method returns before the load case is checked, with msg
            // still empty, so nothing is output or reported.
            IGH_Goo nd_indexOrPos = null;
            // structure element //

            if (!DA.GetData(3, ref nd_indexOrPos))
                return;

            // GetData overwrites this only when input 4 has data, so an empty input keeps the
            // default name.
            var lcase = DefaultLoadCase;
            DA.GetData(4, ref lcase);
            string lcmsg = default;
            MessageLevel lclvl = default;
            // The checked name replaces the input. On Msg a warning is added and the returned name
            // is used. On Error the method stops before any load is built, leaving the output
            // unset.
            lcase = Quadaria.Utilities.Utils.CheckedLCInput(lcase, out lcmsg, out lclvl);
            switch (lclvl)
            {
                case Quadaria.Utilities.MessageLevel.NoMsg:
                    break;
                case Quadaria.Utilities.MessageLevel.Msg:
                    AddRuntimeMessage(Grasshopper.Kernel.GH_RuntimeMessageLevel.Warning, lcmsg);
                    break;
                case Quadaria.Utilities.MessageLevel.Error:
                    AddRuntimeMessage(Grasshopper.Kernel.GH_RuntimeMessageLevel.Error, lcmsg);
                    return;
            }

            Quadaria.Loads.PointLoad pl = null;
            // Placeholder starting values for the ref conversions. Only the conversion that
            // succeeds determines which constructor is used.
            int nd_index = 0;
            Quadaria.Geometry.Point3 pos = default;
            // An integer conversion is tried first, so input that converts to an integer addresses
            // a node index, not a position.
            if (GHUtils.convert(nd_indexOrPos, ref nd_index))
            {
                // by node index
                pl = new PointLoad(nd_index, frc, mom, lcase, local.Value);
            }
            else if (GHUtils.convert(nd_indexOrPos, ref pos))
            {
                // by position
                pl = new PointLoad(pos, frc, mom, lcase, local.Value);
            }
            else
            {
                // Reported via msg and level; no load is emitted for unconvertible input.
                msg = $"Input plug Index: could not convert values to integers or vectors.";
                level = GH_RuntimeMessageLevel.Error;
                return;
            }

            // Reached only after one of the two conversions succeeded, so pl is never null here.
            DA.SetData(0, new GH_Load(pl));
        }

    }
}
