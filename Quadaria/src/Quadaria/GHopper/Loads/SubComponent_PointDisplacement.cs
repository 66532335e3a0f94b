/*
 * Builds a prescribed displacement on one node, chosen by index or position, from an optional
 * translation and rotation. registerEvaluationUnits declares four plugs: translation, rotation in
 * degrees, index or position, and load case. SolveInstance reads them in that order, converts
 * translation to base length units and rotation to radians, checks the load case, and outputs a
 * PointDisplacement wrapped in a GH_Load.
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
    public class SubComponent_PointDisplacement : SubComponent
    {
        #region members

        private const string DefaultLoadCase = "LC0";

        #endregion members




        public SubComponent_PointDisplacement(IGH_Component component)
          : base(component)
        {
        }

        public override string name()
        {
            return "PointDisplacement";
        }

        public override string display_name()
        {
            return "PointDisp";
        }

        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            // The m() conversion supplies the unit label shown in the translation plug's name.
            // SolveInstance uses the same conversion to turn the input into base units.
            UnitConversion lengUnit = UnitsConversionFactory.Conv().m();

            EvaluationUnit unit = new EvaluationUnit(this.name(),
              this.display_name(), Quadaria.Properties.Resources._CreatesPointLoadsAtPointsOfGivenIndexOrPosition, null);
            unit.Icon = Quadaria.Properties.Resources.PrescribedDisplacement;

            mngr.RegisterUnit(unit);

            unit.RegisterInputParam(
              new Param_Vector(), string.Format(Quadaria.Properties.Resources._Translation0, lengUnit.unitB), Quadaria.Properties.Resources._Trans,
              string.Format(Quadaria.Properties.Resources._PrescribesTranslationOfPoint0, lengUnit.unitB), GH_ParamAccess.item);
            unit.Inputs[0].Parameter.Optional = true;

            unit.RegisterInputParam(
              new Param_Vector(), Quadaria.Properties.Resources._RotationDeg, Quadaria.Properties.Resources._Rot,
              Quadaria.Properties.Resources._PrescribedRotationAboutSpecifiedAxisDeg, GH_ParamAccess.item);
            unit.Inputs[1].Parameter.Optional = true;

            unit.RegisterInputParam(
              new Param_GenericObject(),
              Quadaria.Properties.Resources._Pos_or_Ind, Quadaria.Properties.Resources._Pos_or_Ind,
              Quadaria.Properties.Resources._InputIndexesOrCoordinates,
              GH_ParamAccess.item);

            unit.RegisterInputParam(
              new Param_String(), Quadaria.Properties.Resources._LCase, Quadaria.Properties.Resources._LCase,
              Quadaria.Properties.Resources._NameOfLoad_minus_Case, GH_ParamAccess.item,
              new GH_String(DefaultLoadCase));
            // Only the index-or-position plug is required; the vectors and load case may be left
            // unconnected.
            unit.Inputs[3].Parameter.Optional = true;
        }

        public override void SolveInstance(
          global::Grasshopper.Kernel.IGH_DataAccess DA,
          out string msg,
          out global::Grasshopper.Kernel.GH_RuntimeMessageLevel level
        )
        {
            msg = string.Empty;
            level = Grasshopper.Kernel.GH_RuntimeMessageLevel.Warning;

            UnitsConversionFactory factory = UnitsConversionFactory.Conv();
            UnitConversion lengUnit = factory.m();
            // Multiplier from degrees to radians. For example, a rotation component of 90 becomes
            // about 1.571.
            double radFactor = Utils.ToRad(1);

            // Translation and rotation are optional. With nothing connected, GetData leaves the
            // newly made GH_Vector in place, and its value is what gets converted.
            GH_Vector ghDelta = new GH_Vector();
            DA.GetData(0, ref ghDelta);
            Quadaria.Geometry.Vector3 trans = lengUnit.toBase(
              ToSynoRo.Convert(ghDelta.Value));

            GH_Vector ghPhi = new GH_Vector();
            DA.GetData(1, ref ghPhi);
            Quadaria.Geometry.Vector3 rot = radFactor * ToSynoRo.Convert(ghPhi.Value);

            IGH_Goo nd_indexOrPos = null;
            // structure element //

            if (!DA.GetData(2, ref nd_indexOrPos))
                return;

            // Same load-case check as the mesh load: Msg becomes a warning and solving continues,
            // while Error becomes an error and stops this iteration.
            var lcase = DefaultLoadCase;
            DA.GetData(3, ref lcase);
            string lcmsg = default;
            MessageLevel lclvl = default;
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

            Quadaria.Loads.PointDisplacement pl = null;
            int nd_index = 0;
            Quadaria.Geometry.Point3 pos = default;
            // The integer conversion is tried first, so an input that converts both ways is taken
            // as a node index. Only if that fails is it read as a position.
            if (GHUtils.convert(nd_indexOrPos, ref nd_index))
            {
                // by node index
                pl = new PointDisplacement(nd_index, trans, rot, lcase, true);
            }
            else if (GHUtils.convert(nd_indexOrPos, ref pos))
            {
                // by position
                pl = new PointDisplacement(pos, trans, rot, lcase, true);
            }
            else
            {
                // Unlike load-case problems, which go through AddRuntimeMessage, a failed
                // conversion is reported through the msg and level out parameters.
                msg = $"Input plug Index: could not convert values to integers or vectors.";
                level = GH_RuntimeMessageLevel.Error;
                return;
            }

            DA.SetData(0, new GH_Load(pl));
        }
    }
}
