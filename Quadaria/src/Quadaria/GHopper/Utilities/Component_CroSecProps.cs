/*
 * Computes section properties of a planar cross-section from polyline outlines. SolveInstance
 * turns each input curve into a PolyLine3 of converted points and hands the whole list to
 * CroSecProperties.solve. It writes the area, centre of gravity, moments of inertia, principal
 * angle and the elastic and plastic section moduli to twelve outputs. SolveInstance writes results
 * by running index, so it depends on the order in which RegisterOutputParams registers the
 * outputs. In this file the unit conversions only supply unit names for the parameter labels.
 */
using Grasshopper.Kernel;
using Rhino.Geometry;
using System;
using System.Drawing;
using System.Collections.Generic;
using Grasshopper.Kernel.Types;
using Grasshopper;
using Grasshopper.Kernel.Special;
using Quadaria.Utilities;
using Quadaria.Geometry;

namespace Quadaria.GHopper.Utilities
{
    public class Component_CroSecProps
                                          : GH_Component
    {
        public Component_CroSecProps()
          : base(
              Properties.Resources._CrossSectionProperties_Quadaria3D_,
              Properties.Resources._CSProps,
              Properties.Resources._CalculatesThePropertiesOfArbitraryCrossSectionsWhichAreGivenByTheirOutlines,
              CategoryName.name(),
              SubCategoryName.utilities())
        {
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("0A3044EC-5FAA-4B93-9F21-0FBF10793DFA"); }
        }
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary; }
        }

        protected override Bitmap Icon => Properties.Resources.CrossSectionProperties;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The input description embeds the unit name reported by the centimetre conversion.
            UnitConversion cmConv = UnitsConversionFactory.Conv().cm();
            pManager.AddCurveParameter(
                Properties.Resources._Polylines, 
                Properties.Resources._P, 
                string.Format(
                    Properties.Resources._OutlinesOfTheCrossSection0TheyNeedToLieInTheYZ_minus_PlaneAndAreAssumedToBeClosedWhenCounterclockwis,
                    cmConv.unitB),
                GH_ParamAccess.list);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // Twelve outputs are registered, and their order here fixes the indices 0 to 11 that
            // SolveInstance writes to. Inserting or reordering one means changing both methods
            // together.
            UnitsConversionFactory convFac = UnitsConversionFactory.Conv();
            UnitConversion cm2conv = convFac.cm2();
            UnitConversion cm3conv = convFac.cm3();
            UnitConversion cm4conv = convFac.cm4();
            pManager.Register_DoubleParam(
                string.Format(Properties.Resources._Area0, cm2conv.unitB), 
                Properties.Resources._A, 
                string.Format(Properties.Resources._CrossSectionArea0, cm2conv.unitB));
            pManager.Register_PointParam(
                Properties.Resources._Z_minus_PositionOfCenterOfGravity, 
                Properties.Resources._Zs, 
                Properties.Resources._PositionOfTheCenterOfGravity);
            pManager.Register_DoubleParam(
                string.Format(Properties.Resources._Iyy0, cm4conv.unitB), 
                Properties.Resources._Iyy, 
                string.Format(Properties.Resources._MomentOfInertia0AboutTheLocalY_minus_Axis, cm4conv.unitB));
            pManager.Register_DoubleParam(
                string.Format(Properties.Resources._Izz0, cm4conv.unitB), 
                Properties.Resources._Izz, 
                string.Format(Properties.Resources._MomentOfInertia0AboutTheLocalZ_minus_Axis, cm4conv.unitB));
            pManager.Register_DoubleParam(
                string.Format(Properties.Resources._Iyz0, cm4conv.unitB), 
                Properties.Resources._Iyz, 
                string.Format(Properties.Resources._MomentOfInertia0AboutTheLocalY_minus_AndZ_minus_Axis, cm4conv.unitB));
            pManager.Register_DoubleParam(
                Properties.Resources._AlphaRad, 
                Properties.Resources._Alpha, 
                Properties.Resources._AngleOfInclinationOfPrincipalAxesRadWithRespectToLocalY_minus_AndZ_minus_Axis);
            pManager.Register_DoubleParam(
                string.Format(Properties.Resources._Wely_plus_0, cm3conv.unitB), 
                Properties.Resources._Wely_plus_, 
                string.Format(Properties.Resources._ResistanceMoment0AboutThePrincipalY_minus_AxisForExtremePointOnThePositivePrincipalZ_minus_Axis, cm3conv.unitB));
            pManager.Register_DoubleParam(
                string.Format(Properties.Resources._Wely_minus_0, cm3conv.unitB), 
                Properties.Resources._Wely_minus_, 
                string.Format(Properties.Resources._ResistanceMoment0AboutThePrincipalY_minus_AxisForExtremePointOnTheNegativePrincipalZ_minus_Axis, cm3conv.unitB));
            pManager.Register_DoubleParam(
                string.Format(Properties.Resources._Wply0, cm3conv.unitB), 
                Properties.Resources._Wply, 
                string.Format(Properties.Resources._PlasticResistanceMoment0AboutThePrincipalY_minus_Axis, cm3conv.unitB));
            pManager.Register_DoubleParam(
                string.Format(Properties.Resources._Welz_plus_0, cm3conv.unitB), 
                Properties.Resources._Welz_plus_, 
                string.Format(Properties.Resources._ResistanceMoment0AboutThePrincipalZ_minus_AxisForExtremePointOnThePositivePrincipalY_minus_Axis, cm3conv.unitB));
            pManager.Register_DoubleParam(
                string.Format(Properties.Resources._Welz_minus_0, cm3conv.unitB), 
                Properties.Resources._Welz_minus_, 
                string.Format(Properties.Resources._ResistanceMoment0AboutThePrincipalZ_minus_AxisForExtremePointOnTheNegativeLocalY_minus_Axis, cm3conv.unitB));
            pManager.Register_DoubleParam(
                string.Format(Properties.Resources._Wplz0, cm3conv.unitB), 
                Properties.Resources._Wplz, 
                string.Format(Properties.Resources._PlasticResistanceMoment0AboutThePrincipalZ_minus_Axis, cm3conv.unitB));
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<GH_Curve> gh_curves = new List<GH_Curve>();
            // No data, or an empty list on the next line, leaves all outputs empty without calling
            // the solver.
            if (!DA.GetDataList(0, gh_curves)) { return; }
            if (gh_curves.Count == 0) { return; }

            List<PolyLine3> plines3 = new List<PolyLine3>();
            int n_gh_curve = 0;
            foreach (GH_Curve gh_curve in gh_curves)
            {
                // Only PolylineCurve values pass this cast; a line, arc or NURBS curve gives null
                // and aborts the solve with an exception naming its zero-based position, so the
                // third curve is reported as curve #2.
                PolylineCurve pc = gh_curve.Value as PolylineCurve;
                if (pc == null)
                {
                    throw new Exception("Input error: curve #" + n_gh_curve.ToString()
                      + " is not a PolylineCurve.");
                }
                // Every vertex is copied in order into the solver's point type, including a
                // repeated closing point if the polyline has one.
                List<Point3> poly = new List<Point3>();
                for (int i = 0; i < pc.PointCount; i++)
                    poly.Add(GHopper.Geometry.ToSynoRo.Convert(pc.Point(i)));
                plines3.Add(new PolyLine3(poly));
                n_gh_curve++;
            }

            // All outlines go to the solver in one call, so the result describes their combination
            // rather than each outline separately.
            CrossSectionProperties csp = CroSecProperties.solve(plines3);
            // p walks the outputs in registration order: 0 area, 1 centre of gravity, 2 to 4 the
            // inertia values, 5 alpha, then the six section moduli.
            int p = 0;
            DA.SetData(p++, new GH_Number(csp.A));
            DA.SetData(p++, new GH_Point(GHopper.Geometry.ToRhino.Convert(csp.cog)));
            // The inertia vector packs three values: X is Iyy, Y is Izz and Z is the mixed term
            // Iyz, matching outputs 2, 3 and 4.
            DA.SetData(p++, new GH_Number(csp.inertia.X));
            DA.SetData(p++, new GH_Number(csp.inertia.Y));
            DA.SetData(p++, new GH_Number(csp.inertia.Z));
            DA.SetData(p++, new GH_Number(csp.alpha));
            DA.SetData(p++, new GH_Number(csp.Wely_z_pos));
            DA.SetData(p++, new GH_Number(csp.Wely_z_neg));
            DA.SetData(p++, new GH_Number(csp.Wply));
            DA.SetData(p++, new GH_Number(csp.Welz_y_pos));
            DA.SetData(p++, new GH_Number(csp.Welz_y_neg));
            DA.SetData(p++, new GH_Number(csp.Wplz));
        }

    }
}
